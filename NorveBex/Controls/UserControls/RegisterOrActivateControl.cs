using System;
using System.Drawing;
using System.Windows.Forms;

using NorveBex.Core.Resources;

namespace NorveBex.Controls.UserControls
{
    /// <summary>
    /// The choice shown first in RegisterForm: register (with an optional voucher code) or activate.
    /// </summary>
    public class RegisterOrActivateControl : UserControl
    {
        public TextBox txtRegFormVoucher;

        public RegisterOrActivateControl()
        {
            // "text|voucher"
            string[] s = LanguageResources.GetString("RegisterOrActivate.01").Split('|');

            // The text label is 80 pixels high so a resource text split into several lines by ¶
            // still fits above the voucher row at y = 100.
            Label info = new Label();
            // "\xB6" is the ¶ sign, the same line-break marker that ErrorMessages replaces.
            info.Text = s[0].Replace("\xB6", Environment.NewLine);
            info.Bounds = new Rectangle(10, 10, 330, 80);

            Label voucher = new Label();
            // The resource text must contain a '|'. Without one, s has a single entry and this
            // throws in the constructor.
            voucher.Text = s[1];
            voucher.Bounds = new Rectangle(10, 100, 120, 20);

            this.txtRegFormVoucher = new TextBox();
            this.txtRegFormVoucher.Name = "txtRegFormVoucher";
            this.txtRegFormVoucher.Bounds = new Rectangle(130, 98, 200, 20);

            this.Controls.AddRange(new Control[] { info, voucher, this.txtRegFormVoucher });
            this.Size = new Size(350, 130);
        }
    }
}
