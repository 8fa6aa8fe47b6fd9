/*
 * Runs a fixed dialog that collects an email and serial number, sends them to an online SOAP
 * service to activate the program, and shows the result. The constructor decides whether the
 * register-or-activate choice stays on screen. nextButton_Click either dismisses that choice or,
 * once the entry control reports valid data, sends the request and passes the string reply to
 * handleActivationAnswer. That method turns the reply into an ActivationAnswers value, stores or
 * clears ProgramActivator.ActivationData, and rewrites the label, entry control and buttons to
 * match. The label's link opens the feedback page.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

using NorveBex.Core;
using NorveBex.Data;
using NorveBex.Data.UserData;
using NorveBex.Core.Resources;
using NorveBex.Controls.UserControls;

namespace NorveBex.Controls.Forms
{
	public class RegisterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private NorveBex.Controls.Forms.Style.NorveBexImageButton nextButton;
		/// <summary>
		/// Stays hidden except while nextButton_Click waits on the service, running from 0 to 100.
		/// </summary>
		private solmerel.NET.Components.ProgressBarCustom progressBarCustom;
		private System.Windows.Forms.LinkLabel activationLabel;
		private NorveBex.Controls.UserControls.RegistrationDataControl registrationDataControl;
		private NorveBex.Controls.UserControls.RegisterOrActivateControl registerOrActivateControl;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label versionLabel;
		/// <summary>
		/// Gets its DialogResult and Stop state from handleActivationAnswer when the service
		/// answers OK.
		/// </summary>
		private solmerel.NET.Common.Components.RunStopButton closeRunStopButton;
		private System.ComponentModel.IContainer components;

		public RegisterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.versionLabel.Text = string.Format("v{0}", Application.ProductVersion.Substring(0, 3));

            // An activated program only hides the choice and does not open the activation page.
            if (ProgramActivator.IsActivated)
            {
                this.registerOrActivateControl.Hide();
            }
            // When not activated, the choice control is skipped and the activation page is opened
            // if there is no current profile or its CompID renders non-empty. Otherwise the choice
            // stays visible.
            if (!ProgramActivator.IsActivated)
            {
                if (UserProfileColl.Current != null)
                {
                    if (UserProfileColl.Current.Info.CompID.ToString() != string.Empty)
                    {
                        this.registerOrActivateControl.Hide();
                        OnlineServiceProvider.CallOnlineService("productactivation"); 
                    }
                }
                else
                {
                    this.registerOrActivateControl.Hide();
                    OnlineServiceProvider.CallOnlineService("productactivation"); 
                }
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
                if (components != null)
                    components.Dispose();
            }
			base.Dispose( disposing );
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resource file through ApplyResources.
        /// Controls added earlier sit higher in z-order, so the choice control covers the data
        /// entry control wherever they overlap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterForm));
            this.label1 = new System.Windows.Forms.Label();
            this.nextButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.progressBarCustom = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.activationLabel = new System.Windows.Forms.LinkLabel();
            this.registrationDataControl = new NorveBex.Controls.UserControls.RegistrationDataControl();
            this.registerOrActivateControl = new NorveBex.Controls.UserControls.RegisterOrActivateControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.closeRunStopButton = new solmerel.NET.Common.Components.RunStopButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.nextButton.Name = "nextButton";
            this.nextButton.ToolTipUnique = null;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // progressBarCustom
            // 
            this.progressBarCustom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.progressBarCustom.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.progressBarCustom.ColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.progressBarCustom, "progressBarCustom");
            this.progressBarCustom.MaxValue = ((long)(100));
            this.progressBarCustom.MinValue = ((long)(0));
            this.progressBarCustom.Name = "progressBarCustom";
            this.progressBarCustom.PerformActionProgress = false;
            this.progressBarCustom.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.Continuous;
            this.progressBarCustom.Step = ((long)(10));
            this.progressBarCustom.Value = ((long)(0));
            // 
            // activationLabel
            // 
            resources.ApplyResources(this.activationLabel, "activationLabel");
            this.activationLabel.Name = "activationLabel";
            this.activationLabel.UseCompatibleTextRendering = true;
            this.activationLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.activationLabel_LinkClicked);
            // 
            // registrationDataControl
            // 
            this.registrationDataControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.registrationDataControl, "registrationDataControl");
            this.registrationDataControl.Name = "registrationDataControl";
            // 
            // registerOrActivateControl
            // 
            this.registerOrActivateControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.registerOrActivateControl, "registerOrActivateControl");
            this.registerOrActivateControl.Name = "registerOrActivateControl";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // versionLabel
            // 
            this.versionLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.versionLabel.Name = "versionLabel";
            // 
            // closeRunStopButton
            // 
            this.closeRunStopButton.ColorRun = System.Drawing.Color.LightGreen;
            this.closeRunStopButton.ColorStop = System.Drawing.Color.IndianRed;
            resources.ApplyResources(this.closeRunStopButton, "closeRunStopButton");
            this.closeRunStopButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.closeRunStopButton.Name = "closeRunStopButton";
            this.closeRunStopButton.ToolTipUnique = null;
            // 
            // RegisterForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.closeRunStopButton);
            this.Controls.Add(this.registerOrActivateControl);
            this.Controls.Add(this.registrationDataControl);
            this.Controls.Add(this.activationLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBarCustom);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RegisterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Maps the service's numeric reply to an on-screen outcome. Success and the two refusal
        /// cases hide the data entry control and disable Next, so no further request can be sent
        /// from this dialog.
        /// </summary>
        private void handleActivationAnswer(string answer)
        {
            // A non-numeric answer or one above 255 throws. When called from nextButton_Click, it
            // is shown and logged there. Unlisted values leave the dialog unchanged.
            ActivationAnswers activationAnswer = (ActivationAnswers)byte.Parse(answer);

            switch (activationAnswer)
            {
                default:
                    return;

                case ActivationAnswers.OK:
                    // A second request with the same arguments, this time read as a string array
                    // holding the activation data.
                    string[] actSN = (string[])SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.Aquire,
                        this.registrationDataControl.Email, new string[] { this.registrationDataControl.SerialNumber, ProgramActivator.UniqueID }, true);

                    // With no array returned, nothing is stored and the entry fields stay visible.
                    if (actSN != null)
                    {
                        // Keeps the email, serial and returned array together as the program's
                        // activation state.
                        ProgramActivator.ActivationData = new ActivationData(this.registrationDataControl.Email, this.registrationDataControl.SerialNumber, actSN);

                        // The resource holds two parts separated by '|'. The activation type name
                        // is appended, e.g. type 2 reads key "ActivationType.02".
                        string[] tmp = LanguageResources.GetString("Activation.01").Split('|');
                        // For a resource "Activated|Type: " and type 2, the label reads
                        // "Activated", a line break, then "Type: " plus the text of
                        // "ActivationType.02". Fewer than two parts throws, and nextButton_Click
                        // reports it.
                        this.activationLabel.Text = string.Format("{1}{0}{2}", Environment.NewLine, tmp[0], tmp[1] +
                            LanguageResources.GetString("ActivationType.0" + ((byte)ProgramActivator.ActivationData.ActivcationType).ToString()));
                        // An empty link area means the success text has no clickable link.
                        this.activationLabel.LinkArea = new LinkArea(0, 0);

                        this.registrationDataControl.Hide();
                        this.nextButton.Enabled = false;
                    }
                    // Runs whether or not actSN was returned, so the close button reports OK
                    // either way.
                    closeRunStopButton.DialogResult = DialogResult.OK;
                    // Stop switches the button to its stop colour, IndianRed, set in
                    // InitializeComponent.
                    closeRunStopButton.State = solmerel.NET.Common.Components.RunStopButtonStates.Stop;

                    break;

                case ActivationAnswers.EmailNotFound:
                    {
                        // The answer itself goes to the entry control, which leaves the form open
                        // for the user to correct the data and press Next again.
                        this.registrationDataControl.SetError(activationAnswer);
                        break;
                    }
                case ActivationAnswers.SerialNotFound:
                    {
                        // Handled the same way as EmailNotFound.
                        this.registrationDataControl.SetError(activationAnswer);
                        break;
                    }
                case ActivationAnswers.Expired:
                    {
                        // Clears the stored activation. The resource format is
                        // "text|linkStart|linkLength", with ¶ marking line breaks.
                        ProgramActivator.ActivationData = ActivationData.Empty;
                        string[] tmp = LanguageResources.GetString("Activation.02").Split('|');
                        this.activationLabel.Text = tmp[0].Replace("\xB6", Environment.NewLine);
                        // For "text|10|5" the clickable part is the five characters from index 10.
                        this.activationLabel.LinkArea = new LinkArea(int.Parse(tmp[1]), int.Parse(tmp[2]));
                        this.registrationDataControl.Hide();
                        this.nextButton.Enabled = false;
                        break;
                    }
                case ActivationAnswers.AlreadyUsed:
                    {
                        // Same handling as Expired, read from the "Activation.03" resource.
                        ProgramActivator.ActivationData = ActivationData.Empty;
                        string[] tmp = LanguageResources.GetString("Activation.03").Split('|');
                        this.activationLabel.Text = tmp[0].Replace("\xB6", Environment.NewLine);
                        this.activationLabel.LinkArea = new LinkArea(int.Parse(tmp[1]), int.Parse(tmp[2]));
                        this.registrationDataControl.Hide();
                        this.nextButton.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// The flow takes two clicks when the choice is shown: the first dismisses it, a later one
        /// sends the request. An invalid entry control makes the click do nothing apart from
        /// storing the voucher.
        /// </summary>
        private void nextButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (UserProfileColl.Current != null)
                {
                    // The voucher is copied before any other step, so even the click that only
                    // dismisses the choice saves it to the current profile.
                    if (this.registerOrActivateControl.txtRegFormVoucher.Text != string.Empty)
                        UserProfileColl.Current.Info.VoucherCodeReg = this.registerOrActivateControl.txtRegFormVoucher.Text;
                }

                // A click while the choice control is visible only opens the activation page and
                // hides the choice. Activation runs on the next click.
                if (this.registerOrActivateControl.Visible)
                {
                    OnlineServiceProvider.CallOnlineService("productactivation");
                    this.registerOrActivateControl.Hide();
                }
                else if (this.registrationDataControl.IsValid)
                {
                    // The chained assignment sets Visible first, then starts the progress
                    // animation.
                    this.progressBarCustom.PerformActionProgress = this.progressBarCustom.Visible = true;

                    // A reply that is not a string throws InvalidCastException here, which the
                    // general handler below shows and logs.
                    string pRet = (string)SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.getActivation,
                        this.registrationDataControl.Email, new string[] { this.registrationDataControl.SerialNumber,
                        ProgramActivator.UniqueID }, true);
                    // A null reply shows nothing and leaves the fields as they are.
                    if (pRet != null)
                        this.handleActivationAnswer(pRet);
                }
            }
            catch (System.InvalidOperationException)
            {
                // Rethrown so it reaches the caller instead of the error dialog.
                throw;
            }
            catch (Exception ex)
            {
                // The error is shown to the user first, then written to the XML error log with its
                // type, message and full text.
                ErrorMessages.Show_Exception(ex, false);
                Core.XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
            }
            finally
            {
                // Runs on every path, so the progress bar never stays visible after a failure or
                // early return.
                this.progressBarCustom.Visible = this.progressBarCustom.PerformActionProgress = false;
            }
        }

        private void activationLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link in the expired and already-used texts opens the feedback page.
                OnlineServiceProvider.CallOnlineService("feedback");
            }
            catch (Exception ex)
            {
                // Failures are shown and logged in the same way as in nextButton_Click.
                ErrorMessages.Show_Exception(ex, false);
                Core.XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
            }
        }
        #region Click

        /// <summary>
        /// Wired to label3.Click in InitializeComponent, so removing it also means removing that
        /// subscription.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
        }        

        #endregion
        /// <summary>
        /// Hooked to the form's Load event in InitializeComponent; all setup happens in the
        /// constructor.
        /// </summary>
        private void RegisterForm_Load(object sender, EventArgs e)
        {

        }
    }
    
}
