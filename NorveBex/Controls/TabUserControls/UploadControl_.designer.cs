using NorveBex.Controls.Forms.Style;
using solmerel.NET.Components;
using solmerel.NET.Common.Components;

namespace NorveBex.Controls.TabUserControls {
    public class UploadControl_ : System.Windows.Forms.UserControl {
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label3;
        protected RunStopButton uploadRunStopButton;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.TextBox nameTextBox;
        protected System.Windows.Forms.TextBox passwortTextBox;
        protected System.Windows.Forms.TextBox directoryTextBox;
        protected System.Windows.Forms.TextBox hostTextBox;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.TextBox portTextBox;
        protected System.Windows.Forms.GroupBox statusGroupBox;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        protected System.Windows.Forms.TextBox stateRichTextBox;
        protected System.Windows.Forms.Label currentFileLabel;
        protected System.Windows.Forms.Label completeFilesLabel;
        protected System.Windows.Forms.Label activatedLabel;
        protected ProgressBarCustom completeStateProgressBar;
        protected ProgressBarCustom currentStateProgressBar;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Label label12;
        protected NorveBexImageButton emailButton;
        protected NorveBexImageButton previewButton;
        protected System.Windows.Forms.GroupBox resumeGroupBox;
        protected System.Windows.Forms.TextBox passwordTextBox;
        protected System.Windows.Forms.GroupBox ftpGroupBox;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.CheckBox verboseCheckBox;
        protected System.Windows.Forms.PictureBox progressPictureBox;
        protected System.Windows.Forms.TextBox loginTextBox;

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadControl_));
            this.ftpGroupBox = new System.Windows.Forms.GroupBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.passwortTextBox = new System.Windows.Forms.TextBox();
            this.directoryTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.statusGroupBox = new System.Windows.Forms.GroupBox();
            this.currentStateProgressBar = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.completeStateProgressBar = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.currentFileLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.completeFilesLabel = new System.Windows.Forms.Label();
            this.progressPictureBox = new System.Windows.Forms.PictureBox();
            this.uploadRunStopButton = new solmerel.NET.Common.Components.RunStopButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.stateRichTextBox = new System.Windows.Forms.TextBox();
            this.activatedLabel = new System.Windows.Forms.Label();
            this.emailButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.resumeGroupBox = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.loginTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.previewButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.verboseCheckBox = new System.Windows.Forms.CheckBox();
            this.ftpGroupBox.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.resumeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ftpGroupBox
            // 
            this.ftpGroupBox.Controls.Add(this.portTextBox);
            this.ftpGroupBox.Controls.Add(this.nameTextBox);
            this.ftpGroupBox.Controls.Add(this.passwortTextBox);
            this.ftpGroupBox.Controls.Add(this.directoryTextBox);
            this.ftpGroupBox.Controls.Add(this.label1);
            this.ftpGroupBox.Controls.Add(this.label2);
            this.ftpGroupBox.Controls.Add(this.label3);
            this.ftpGroupBox.Controls.Add(this.label4);
            this.ftpGroupBox.Controls.Add(this.hostTextBox);
            this.ftpGroupBox.Controls.Add(this.label5);
            resources.ApplyResources(this.ftpGroupBox, "ftpGroupBox");
            this.ftpGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ftpGroupBox.Name = "ftpGroupBox";
            this.ftpGroupBox.TabStop = false;
            // 
            // portTextBox
            // 
            resources.ApplyResources(this.portTextBox, "portTextBox");
            this.portTextBox.Name = "portTextBox";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // passwortTextBox
            // 
            resources.ApplyResources(this.passwortTextBox, "passwortTextBox");
            this.passwortTextBox.Name = "passwortTextBox";
            // 
            // directoryTextBox
            // 
            resources.ApplyResources(this.directoryTextBox, "directoryTextBox");
            this.directoryTextBox.Name = "directoryTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // hostTextBox
            // 
            resources.ApplyResources(this.hostTextBox, "hostTextBox");
            this.hostTextBox.Name = "hostTextBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Controls.Add(this.currentStateProgressBar);
            this.statusGroupBox.Controls.Add(this.completeStateProgressBar);
            this.statusGroupBox.Controls.Add(this.currentFileLabel);
            this.statusGroupBox.Controls.Add(this.label6);
            this.statusGroupBox.Controls.Add(this.label7);
            this.statusGroupBox.Controls.Add(this.completeFilesLabel);
            this.statusGroupBox.Controls.Add(this.progressPictureBox);
            this.statusGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.statusGroupBox, "statusGroupBox");
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.TabStop = false;
            // 
            // currentStateProgressBar
            // 
            resources.ApplyResources(this.currentStateProgressBar, "currentStateProgressBar");
            this.currentStateProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentStateProgressBar.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.currentStateProgressBar.ColorStart = System.Drawing.Color.FromArgb(238, 238, 238);
            this.currentStateProgressBar.MaxValue = ((long)(100));
            this.currentStateProgressBar.MinValue = ((long)(0));
            this.currentStateProgressBar.Name = "currentStateProgressBar";
            this.currentStateProgressBar.PerformActionProgress = false;
            this.currentStateProgressBar.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.ByOne;
            this.currentStateProgressBar.Step = ((long)(10));
            this.currentStateProgressBar.Value = ((long)(0));
            // 
            // completeStateProgressBar
            // 
            resources.ApplyResources(this.completeStateProgressBar, "completeStateProgressBar");
            this.completeStateProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.completeStateProgressBar.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.completeStateProgressBar.ColorStart = System.Drawing.Color.FromArgb(238, 238, 238);
            this.completeStateProgressBar.MaxValue = ((long)(100));
            this.completeStateProgressBar.MinValue = ((long)(0));
            this.completeStateProgressBar.Name = "completeStateProgressBar";
            this.completeStateProgressBar.PerformActionProgress = false;
            this.completeStateProgressBar.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.ByOne;
            this.completeStateProgressBar.Step = ((long)(10));
            this.completeStateProgressBar.Value = ((long)(0));
            // 
            // currentFileLabel
            // 
            resources.ApplyResources(this.currentFileLabel, "currentFileLabel");
            this.currentFileLabel.Name = "currentFileLabel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // completeFilesLabel
            // 
            resources.ApplyResources(this.completeFilesLabel, "completeFilesLabel");
            this.completeFilesLabel.Name = "completeFilesLabel";
            // 
            // progressPictureBox
            // 
            resources.ApplyResources(this.progressPictureBox, "progressPictureBox");
            this.progressPictureBox.Name = "progressPictureBox";
            this.progressPictureBox.TabStop = false;
            // 
            // uploadRunStopButton
            // 
            this.uploadRunStopButton.ColorRun = System.Drawing.Color.LightGreen;
            this.uploadRunStopButton.ColorStop = System.Drawing.Color.IndianRed;
            this.uploadRunStopButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.uploadRunStopButton, "uploadRunStopButton");
            this.uploadRunStopButton.Name = "uploadRunStopButton";
            this.uploadRunStopButton.ToolTipUnique = null;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // stateRichTextBox
            // 
            this.stateRichTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.stateRichTextBox, "stateRichTextBox");
            this.stateRichTextBox.Name = "stateRichTextBox";
            this.stateRichTextBox.ReadOnly = true;
            // 
            // activatedLabel
            // 
            resources.ApplyResources(this.activatedLabel, "activatedLabel");
            this.activatedLabel.Name = "activatedLabel";
            // 
            // emailButton
            // 
            resources.ApplyResources(this.emailButton, "emailButton");
            this.emailButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.emailButton.Name = "emailButton";
            this.emailButton.ToolTipUnique = null;
            // 
            // resumeGroupBox
            // 
            this.resumeGroupBox.Controls.Add(this.label9);
            this.resumeGroupBox.Controls.Add(this.loginTextBox);
            this.resumeGroupBox.Controls.Add(this.label8);
            this.resumeGroupBox.Controls.Add(this.label12);
            this.resumeGroupBox.Controls.Add(this.passwordTextBox);
            this.resumeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.resumeGroupBox, "resumeGroupBox");
            this.resumeGroupBox.Name = "resumeGroupBox";
            this.resumeGroupBox.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // loginTextBox
            // 
            this.loginTextBox.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.loginTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.loginTextBox, "loginTextBox");
            this.loginTextBox.HideSelection = false;
            this.loginTextBox.Name = "loginTextBox";
            this.loginTextBox.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.HideSelection = false;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.ReadOnly = true;
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.previewButton.Name = "previewButton";
            this.previewButton.ToolTipUnique = null;
            // 
            // verboseCheckBox
            // 
            resources.ApplyResources(this.verboseCheckBox, "verboseCheckBox");
            this.verboseCheckBox.Name = "verboseCheckBox";
            // 
            // UploadControl_
            // 
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.Controls.Add(this.verboseCheckBox);
            this.Controls.Add(this.statusGroupBox);
            this.Controls.Add(this.resumeGroupBox);
            this.Controls.Add(this.activatedLabel);
            this.Controls.Add(this.stateRichTextBox);
            this.Controls.Add(this.ftpGroupBox);
            this.Controls.Add(this.uploadRunStopButton);
            this.Controls.Add(this.emailButton);
            this.Controls.Add(this.previewButton);
            resources.ApplyResources(this, "$this");
            this.Name = "UploadControl_";
            this.Load += new System.EventHandler(this.UploadControl__Load);
            this.ftpGroupBox.ResumeLayout(false);
            this.ftpGroupBox.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.resumeGroupBox.ResumeLayout(false);
            this.resumeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public UploadControl_() {
            // required for Winforms Designer support
            //
            InitializeComponent();

        }

        // \brief Bereinigt alle verwendeten Ressourcen.
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void UploadControl__Load(object sender, System.EventArgs e) {
        }
    }
}
