using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorveBex.Controls.UserControls
{
    public partial class SelectorBoxControl : UserControl
    {
        private Container components;
        private Forms.Style.NorveBexRadioButton radioButton;
        protected System.Windows.Forms.GroupBox groupBox;

        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.radioButton = new NorveBex.Controls.Forms.Style.NorveBexRadioButton();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            this.groupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                                                    | AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.radioButton);
            this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.groupBox.Location = new System.Drawing.Point(8, 6);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(176, 224);

            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Name:";
            // radioButton
            this.radioButton.Anchor = AnchorStyles.Bottom;
            this.radioButton.Location = new System.Drawing.Point(82, 203);
            this.radioButton.Name = "radioButton";
            this.radioButton.Size = new System.Drawing.Size(16, 16);
            this.radioButton.TabIndex = 0;
            this.radioButton.Text = "radioButton1";
            this.radioButton.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // SelectorBox
            this.Controls.Add(this.groupBox);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Name = "SelectorBox";
            this.Size = new System.Drawing.Size(192, 236);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
