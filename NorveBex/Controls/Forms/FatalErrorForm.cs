using System;
using System.Drawing;
using System.Windows.Forms;

using NorveBex.Core.Resources;

namespace NorveBex.Controls.Forms
{
    /// <summary>
    /// Shows an error that ended the start; Retry (DialogResult.Retry) starts the program again.
    /// </summary>
    public class FatalErrorForm : Form
    {
        /// <summary>
        /// The resource "FatalError.01" must hold at least four '|'-separated parts. With fewer
        /// parts, the indexing below throws before the form can be shown.
        /// </summary>
        public FatalErrorForm(Exception ex)
        {
            // "title|text|retry|close"
            string[] s = LanguageResources.GetString("FatalError.01").Split('|');

            this.Text = Application.ProductName + " - " + s[0];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(480, 300);

            Label info = new Label();
            info.Text = s[1];
            info.Bounds = new Rectangle(10, 10, 460, 40);

            TextBox details = new TextBox();
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Both;
            // ex.ToString() carries the type, message, stack trace and inner exceptions, which is
            // why the box scrolls both ways. A null ex throws here.
            details.Text = ex.ToString();
            details.Bounds = new Rectangle(10, 55, 460, 190);

            Button retry = new Button();
            retry.Text = s[2];
            retry.DialogResult = DialogResult.Retry;
            retry.Bounds = new Rectangle(280, 260, 90, 28);

            Button close = new Button();
            close.Text = s[3];
            close.DialogResult = DialogResult.Cancel;
            close.Bounds = new Rectangle(380, 260, 90, 28);

            this.Controls.AddRange(new Control[] { info, details, retry, close });
            // Enter chooses Retry and Esc chooses Cancel. Closing through the title bar also ends
            // with Cancel, so only the Retry button leads to a restart.
            this.AcceptButton = retry;
            this.CancelButton = close;
        }
    }

    /// <summary>
    /// Name and version of the program.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            // "title|ok"
            string[] s = LanguageResources.GetString("About.01").Split('|');

            // "About.01" must hold at least two '|'-separated parts.
            this.Text = s[0];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ClientSize = new Size(300, 120);

            Label name = new Label();
            name.Name = "nameLabel";
            name.Text = Application.ProductName + Environment.NewLine + "Version " + Application.ProductVersion;
            name.Bounds = new Rectangle(10, 10, 280, 60);

            Button ok = new Button();
            ok.Text = s[1];
            ok.DialogResult = DialogResult.OK;
            ok.Bounds = new Rectangle(200, 80, 90, 28);

            this.Controls.AddRange(new Control[] { name, ok });
            // One button serves as both Enter and Esc, so every way out returns DialogResult.OK.
            this.AcceptButton = this.CancelButton = ok;
        }
    }
}
