using NorveBex.Controls.Forms.Style;
using solmerel.NET.Components;
using solmerel.NET.Components.ImageButton;

namespace NorveBex.Controls.TabUserControls
{
    public class RenderControl_ : System.Windows.Forms.UserControl
    {
        protected System.Windows.Forms.Label demoVersionLabel;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel PreviewPanel;
        protected System.Windows.Forms.GroupBox gbxWMencStatus;
        protected System.Windows.Forms.Label lblRemainingRenderTime;
		protected System.Windows.Forms.Label lblAllFiles;
        protected System.Windows.Forms.Label lblCurrentFile;
        protected System.Windows.Forms.Label lblEncoded;
        protected System.Windows.Forms.Label lblFileStats;
        protected System.Windows.Forms.GroupBox gbxVideoOverview;
        protected System.Windows.Forms.RichTextBox rtbEncoderOut;
        internal System.Windows.Forms.ImageList ilSchaltflächen;
        protected System.Windows.Forms.CheckBox verboseCheckBox;
        protected System.Windows.Forms.ColumnHeader stateColumnHeader;
        protected System.Windows.Forms.ColumnHeader nameColumnHeader;
        protected System.Windows.Forms.ColumnHeader deleteColumnHeader;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.Label completeFileTimeLabel;
        protected System.Windows.Forms.Label createdImageLabel;
        protected System.Windows.Forms.Label notCreatedImageLabel;
        protected System.Windows.Forms.Label notCreatedLabel;
        protected System.Windows.Forms.Label compressedImageLabel;
        protected System.Windows.Forms.Label onlineLabel;
        protected System.Windows.Forms.Label onlineImageLabel;
        protected System.Windows.Forms.Label compressedLabel;
        protected System.Windows.Forms.Label createdLabel;
        protected System.Windows.Forms.ToolTip toolTip;
        protected System.Windows.Forms.ColumnHeader playColumnHeader;
        protected NorveBexImageButton renderButton;
        protected ListViewEx appPartsListViewEx;
		protected ProgressBarCustom pbOverallStatus;
		protected ProgressBarCustom pbFileStatus;
		private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenderControl_));
            this.demoVersionLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PreviewPanel = new System.Windows.Forms.Panel();
            this.gbxWMencStatus = new System.Windows.Forms.GroupBox();
            this.verboseCheckBox = new System.Windows.Forms.CheckBox();
            this.lblRemainingRenderTime = new System.Windows.Forms.Label();
            this.pbOverallStatus = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.lblAllFiles = new System.Windows.Forms.Label();
            this.pbFileStatus = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.lblEncoded = new System.Windows.Forms.Label();
            this.lblFileStats = new System.Windows.Forms.Label();
            this.renderButton = new NorveBexImageButton();
            this.gbxVideoOverview = new System.Windows.Forms.GroupBox();
            this.completeFileTimeLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rtbEncoderOut = new System.Windows.Forms.RichTextBox();
            this.appPartsListViewEx = new solmerel.NET.Components.ListViewEx();
            this.stateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.playColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.deleteColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.createdImageLabel = new System.Windows.Forms.Label();
            this.ilSchaltflächen = new System.Windows.Forms.ImageList(this.components);
            this.notCreatedImageLabel = new System.Windows.Forms.Label();
            this.notCreatedLabel = new System.Windows.Forms.Label();
            this.compressedImageLabel = new System.Windows.Forms.Label();
            this.onlineLabel = new System.Windows.Forms.Label();
            this.onlineImageLabel = new System.Windows.Forms.Label();
            this.compressedLabel = new System.Windows.Forms.Label();
            this.createdLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.gbxWMencStatus.SuspendLayout();
            this.gbxVideoOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // demoVersionLabel
            // 
            this.demoVersionLabel.BackColor = System.Drawing.Color.Lime;
            this.demoVersionLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.demoVersionLabel, "demoVersionLabel");
            this.demoVersionLabel.Name = "demoVersionLabel";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.PreviewPanel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // PreviewPanel
            // 
            this.PreviewPanel.BackColor = System.Drawing.SystemColors.ControlText;
            this.PreviewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PreviewPanel, "PreviewPanel");
            this.PreviewPanel.Name = "PreviewPanel";
            // 
            // gbxWMencStatus
            // 
            this.gbxWMencStatus.Controls.Add(this.verboseCheckBox);
            this.gbxWMencStatus.Controls.Add(this.lblRemainingRenderTime);
            this.gbxWMencStatus.Controls.Add(this.pbOverallStatus);
            this.gbxWMencStatus.Controls.Add(this.lblAllFiles);
            this.gbxWMencStatus.Controls.Add(this.pbFileStatus);
            this.gbxWMencStatus.Controls.Add(this.lblCurrentFile);
            this.gbxWMencStatus.Controls.Add(this.lblEncoded);
            this.gbxWMencStatus.Controls.Add(this.lblFileStats);
            this.gbxWMencStatus.Controls.Add(this.renderButton);
            this.gbxWMencStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbxWMencStatus, "gbxWMencStatus");
            this.gbxWMencStatus.Name = "gbxWMencStatus";
            this.gbxWMencStatus.TabStop = false;
            // 
            // verboseCheckBox
            // 
            resources.ApplyResources(this.verboseCheckBox, "verboseCheckBox");
            this.verboseCheckBox.Name = "verboseCheckBox";
            // 
            // lblRemainingRenderTime
            // 
            resources.ApplyResources(this.lblRemainingRenderTime, "lblRemainingRenderTime");
            this.lblRemainingRenderTime.Name = "lblRemainingRenderTime";
            // 
            // pbOverallStatus
            // 
            resources.ApplyResources(this.pbOverallStatus, "pbOverallStatus");
            this.pbOverallStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbOverallStatus.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.pbOverallStatus.ColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pbOverallStatus.MaxValue = ((long)(100));
            this.pbOverallStatus.MinValue = ((long)(0));
            this.pbOverallStatus.Name = "pbOverallStatus";
            this.pbOverallStatus.PerformActionProgress = false;
            this.pbOverallStatus.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.NormalSteps;
            this.pbOverallStatus.Step = ((long)(1));
            this.pbOverallStatus.Value = ((long)(0));
            // 
            // lblAllFiles
            // 
            resources.ApplyResources(this.lblAllFiles, "lblAllFiles");
            this.lblAllFiles.Name = "lblAllFiles";
            // 
            // pbFileStatus
            // 
            resources.ApplyResources(this.pbFileStatus, "pbFileStatus");
            this.pbFileStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbFileStatus.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.pbFileStatus.ColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pbFileStatus.MaxValue = ((long)(100));
            this.pbFileStatus.MinValue = ((long)(0));
            this.pbFileStatus.Name = "pbFileStatus";
            this.pbFileStatus.PerformActionProgress = false;
            this.pbFileStatus.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.NormalSteps;
            this.pbFileStatus.Step = ((long)(1));
            this.pbFileStatus.Value = ((long)(0));
            // 
            // lblCurrentFile
            // 
            resources.ApplyResources(this.lblCurrentFile, "lblCurrentFile");
            this.lblCurrentFile.Name = "lblCurrentFile";
            // 
            // lblEncoded
            // 
            resources.ApplyResources(this.lblEncoded, "lblEncoded");
            this.lblEncoded.Name = "lblEncoded";
            // 
            // lblFileStats
            // 
            resources.ApplyResources(this.lblFileStats, "lblFileStats");
            this.lblFileStats.Name = "lblFileStats";
            // 
            // renderButton
            // 
            this.renderButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.renderButton, "renderButton");
            this.renderButton.Name = "renderButton";
            this.renderButton.ToolTipUnique = null;
            // 
            // gbxVideoOverview
            // 
            this.gbxVideoOverview.Controls.Add(this.completeFileTimeLabel);
            this.gbxVideoOverview.Controls.Add(this.pictureBox1);
            this.gbxVideoOverview.Controls.Add(this.rtbEncoderOut);
            this.gbxVideoOverview.Controls.Add(this.appPartsListViewEx);
            this.gbxVideoOverview.Controls.Add(this.createdImageLabel);
            this.gbxVideoOverview.Controls.Add(this.notCreatedImageLabel);
            this.gbxVideoOverview.Controls.Add(this.notCreatedLabel);
            this.gbxVideoOverview.Controls.Add(this.compressedImageLabel);
            this.gbxVideoOverview.Controls.Add(this.onlineLabel);
            this.gbxVideoOverview.Controls.Add(this.onlineImageLabel);
            this.gbxVideoOverview.Controls.Add(this.compressedLabel);
            this.gbxVideoOverview.Controls.Add(this.createdLabel);
            this.gbxVideoOverview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbxVideoOverview, "gbxVideoOverview");
            this.gbxVideoOverview.Name = "gbxVideoOverview";
            this.gbxVideoOverview.TabStop = false;
            // 
            // completeFileTimeLabel
            // 
            resources.ApplyResources(this.completeFileTimeLabel, "completeFileTimeLabel");
            this.completeFileTimeLabel.Name = "completeFileTimeLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // rtbEncoderOut
            // 
            resources.ApplyResources(this.rtbEncoderOut, "rtbEncoderOut");
            this.rtbEncoderOut.Name = "rtbEncoderOut";
            this.rtbEncoderOut.ReadOnly = true;
            // 
            // appPartsListViewEx
            // 
            this.appPartsListViewEx.AutoArrange = false;
            this.appPartsListViewEx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.appPartsListViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.appPartsListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.stateColumnHeader,
            this.nameColumnHeader,
            this.playColumnHeader,
            this.deleteColumnHeader});
            resources.ApplyResources(this.appPartsListViewEx, "appPartsListViewEx");
            this.appPartsListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.appPartsListViewEx.MultiSelect = false;
            this.appPartsListViewEx.Name = "appPartsListViewEx";
            this.appPartsListViewEx.UseCompatibleStateImageBehavior = false;
            this.appPartsListViewEx.View = System.Windows.Forms.View.Details;
            // 
            // stateColumnHeader
            // 
            resources.ApplyResources(this.stateColumnHeader, "stateColumnHeader");
            // 
            // nameColumnHeader
            // 
            resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
            // 
            // playColumnHeader
            // 
            resources.ApplyResources(this.playColumnHeader, "playColumnHeader");
            // 
            // deleteColumnHeader
            // 
            resources.ApplyResources(this.deleteColumnHeader, "deleteColumnHeader");
            // 
            // createdImageLabel
            // 
            resources.ApplyResources(this.createdImageLabel, "createdImageLabel");
            this.createdImageLabel.ImageList = this.ilSchaltflächen;
            this.createdImageLabel.Name = "createdImageLabel";
            // 
            // ilSchaltflächen
            // 
            this.ilSchaltflächen.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSchaltflächen.ImageStream")));
            this.ilSchaltflächen.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSchaltflächen.Images.SetKeyName(0, "");
            this.ilSchaltflächen.Images.SetKeyName(1, "");
            this.ilSchaltflächen.Images.SetKeyName(2, "");
            this.ilSchaltflächen.Images.SetKeyName(3, "");
            this.ilSchaltflächen.Images.SetKeyName(4, "");
            this.ilSchaltflächen.Images.SetKeyName(5, "");
            this.ilSchaltflächen.Images.SetKeyName(6, "");
            // 
            // notCreatedImageLabel
            // 
            resources.ApplyResources(this.notCreatedImageLabel, "notCreatedImageLabel");
            this.notCreatedImageLabel.ImageList = this.ilSchaltflächen;
            this.notCreatedImageLabel.Name = "notCreatedImageLabel";
            // 
            // notCreatedLabel
            // 
            resources.ApplyResources(this.notCreatedLabel, "notCreatedLabel");
            this.notCreatedLabel.Name = "notCreatedLabel";
            // 
            // compressedImageLabel
            // 
            resources.ApplyResources(this.compressedImageLabel, "compressedImageLabel");
            this.compressedImageLabel.ImageList = this.ilSchaltflächen;
            this.compressedImageLabel.Name = "compressedImageLabel";
            // 
            // onlineLabel
            // 
            resources.ApplyResources(this.onlineLabel, "onlineLabel");
            this.onlineLabel.Name = "onlineLabel";
            // 
            // onlineImageLabel
            // 
            resources.ApplyResources(this.onlineImageLabel, "onlineImageLabel");
            this.onlineImageLabel.ImageList = this.ilSchaltflächen;
            this.onlineImageLabel.Name = "onlineImageLabel";
            // 
            // compressedLabel
            // 
            resources.ApplyResources(this.compressedLabel, "compressedLabel");
            this.compressedLabel.Name = "compressedLabel";
            // 
            // createdLabel
            // 
            resources.ApplyResources(this.createdLabel, "createdLabel");
            this.createdLabel.Name = "createdLabel";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // RenderControl_
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.demoVersionLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbxWMencStatus);
            this.Controls.Add(this.gbxVideoOverview);
            resources.ApplyResources(this, "$this");
            this.Name = "RenderControl_";
            this.Load += new System.EventHandler(this.RenderControl__Load);
            this.panel1.ResumeLayout(false);
            this.gbxWMencStatus.ResumeLayout(false);
            this.gbxWMencStatus.PerformLayout();
            this.gbxVideoOverview.ResumeLayout(false);
            this.gbxVideoOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        public RenderControl_()
        {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			this.InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( this.components != null )
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void RenderControl__Load(object sender, System.EventArgs e)
        {
        }
    }
}
