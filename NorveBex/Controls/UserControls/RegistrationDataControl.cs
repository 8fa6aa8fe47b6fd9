/*
 * Collects an e-mail address and a serial number, validates each through an ErrorProvider, and
 * hands them out only when both pass. The constructor pre-fills both boxes from the current
 * activation data. IsValid reruns both validators and then looks for error text on the TextBox
 * children. SerialNumber and Email call IsValid first, so reading them can move focus. The serial
 * box uppercases its input and advances focus once full, and SetError lets a caller flag a box
 * after an activation answer.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using NorveBex.Data;
using NorveBex.Core.Resources;
using NorveBex.Controls.Forms;

namespace NorveBex.Controls.UserControls
{
    public class RegistrationDataControl : UserControl
    {
        private const string EMAIL_REGEX_PATTERN = @"^[\w\.\-]+@([\w\-]+\.)*[\w\-]{2,63}\.[a-zA-Z]{2,4}$";

        private Regex emailRegex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox serialTextBox;
        private solmerel.NET.Components.TextBoxExtended eMailTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblRegisterEmailSN;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigning Text inside TextChanged raises TextChanged again, so this flag stops the
        /// handler from re-entering itself.
        /// </summary>
        private bool disallowTextChangedEvent;

        public RegistrationDataControl()
        {
            InitializeComponent();
            emailRegex = new Regex(EMAIL_REGEX_PATTERN, RegexOptions.Compiled);

            // The boxes are filled only when the main form exists and the activation data differs
            // from Empty; otherwise they keep their designer defaults.
            if (MainForm.InstanceExists && ProgramActivator.ActivationData != NorveBex.Data.UserData.ActivationData.Empty)
            {
                eMailTextBox.Text = ProgramActivator.ActivationData.EMail;
                serialTextBox.Text = ProgramActivator.ActivationData.SerialNumber;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationDataControl));
            this.serialTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.eMailTextBox = new solmerel.NET.Components.TextBoxExtended();
            this.label6 = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblRegisterEmailSN = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // serialTextBox
            // 
            resources.ApplyResources(this.serialTextBox, "serialTextBox");
            this.errorProvider.SetIconAlignment(this.serialTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("serialTextBox.IconAlignment"))));
            this.serialTextBox.Name = "serialTextBox";
            this.serialTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.serialTextBox_KeyPress);
            this.serialTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.serialTextBox_Validating);
            this.serialTextBox.TextChanged += new System.EventHandler(this.serialTextBox_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // eMailTextBox
            // 
            resources.ApplyResources(this.eMailTextBox, "eMailTextBox");
            this.eMailTextBox.Name = "eMailTextBox";
            this.eMailTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.eMailTextBox_Validating);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // lblRegisterEmailSN
            // 
            resources.ApplyResources(this.lblRegisterEmailSN, "lblRegisterEmailSN");
            this.lblRegisterEmailSN.Name = "lblRegisterEmailSN";
            // 
            // RegistrationDataControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.lblRegisterEmailSN);
            this.Controls.Add(this.serialTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.eMailTextBox);
            this.Controls.Add(this.label6);
            resources.ApplyResources(this, "$this");
            this.Name = "RegistrationDataControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public bool IsValid
        {
            get
            {
                if (this.DesignMode)
                    return false;

                // Both validators run before the scan so that both boxes show their errors at
                // once; they ignore their CancelEventArgs, so passing null is harmless.
                this.eMailTextBox_Validating(eMailTextBox, null);
                this.serialTextBox_Validating(serialTextBox, null);

                foreach (Control c in this.Controls)
                {
                    // The first TextBox with error text, in Controls order, gets focus, and the
                    // scan stops there.
                    if (c is TextBox && this.errorProvider.GetError(c) != string.Empty)
                    {
                        c.Focus();
                        return false;
                    }
                }

                return true;
            }
        }
        public string SerialNumber
        {
            get
            {
                if (this.DesignMode)
                    return string.Empty;

                // Invalid input is never returned; callers get an empty string instead, and the
                // IsValid call may shift focus as a side effect.
                if (IsValid)
                    return serialTextBox.Text;
                else
                    return string.Empty;
            }
        }
        public string Email
        {
            get
            {
                if (this.DesignMode)
                    return string.Empty;

                if (IsValid)
                    return eMailTextBox.Text;
                else
                    return string.Empty;
            }
        }

        private void eMailTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.emailRegex.Match(((Control)sender).Text).Success)
                this.errorProvider.SetError((Control)sender, LanguageResources.GetString("NewReg.04"));
            else
                this.errorProvider.SetError((Control)sender, string.Empty);
        }
        private void serialTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any length below MaxLength counts as an error, so with a MaxLength of 20, a
            // 19-character serial fails. The message is a fixed string rather than a
            // LanguageResources lookup.
            if (((TextBox)sender).Text.Length < ((TextBox)sender).MaxLength)
                this.errorProvider.SetError((Control)sender, "Bitte geben Sie " + ((TextBox)sender).MaxLength.ToString() + " Zeichen ein!");
            else
                this.errorProvider.SetError((Control)sender, string.Empty);
        }

        private void serialTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is marked handled so the serial box does not process it.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
                e.Handled = true;
        }
        private void serialTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // SelectNextControl below needs a parent, so nothing happens until the control is
            // placed.
            if (this.Parent == null)
                return;

            if (!this.disallowTextChangedEvent)
            {
                this.disallowTextChangedEvent = true;

                if (((Control)sender).Text != string.Empty)
                {
                    ((Control)sender).Text = ((Control)sender).Text.ToUpper();
                    Application.DoEvents();
                    if (((Control)sender).Text.Length != ((TextBox)sender).MaxLength)
                        ((TextBox)sender).SelectionStart = ((Control)sender).Text.Length;
                    else
                        this.Parent.SelectNextControl((Control)sender, true, true, false, false);
                }

                this.disallowTextChangedEvent = false;
            }
        }

        public void SetError(ActivationAnswers answer)
        {
            switch (answer)
            {
                // Any other answer leaves the existing errors unchanged.
                default:
                    break;
                case ActivationAnswers.EmailNotFound:
                    this.errorProvider.SetError(eMailTextBox, LanguageResources.GetString("NewReg.05"));
                    break;
                case ActivationAnswers.SerialNotFound:
                    this.errorProvider.SetError(serialTextBox, LanguageResources.GetString("NewReg.06"));
                    break;
            }
        }
    }
}
