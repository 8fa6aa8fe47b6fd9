/*
 * A Windows Forms user control that lays out a video area: countdown and video panels, playback,
 * stop and record buttons, a seek track bar, read-only notes, an image-loading button and a device
 * combo box. InitializeComponent builds and nests these controls and takes their sizes, positions
 * and texts from localized resources. The Load handler then skins the countdown panel and pins the
 * image button's bounds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NorveBex.Controls.Forms.Style;

namespace NorveBex.Controls.TabUserControls
{
	/// <summary>
	/// Summary description for VideoControl.
	/// </summary>
	public class VideoControl_ : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.GroupBox groupBox10;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnWiedergabe;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnStop;
		protected System.Windows.Forms.Label lblVideoPart;

		protected System.Windows.Forms.TextBox rtxVideoPartNotes;

		protected System.Windows.Forms.Label lblApplicationLength;
		protected System.Windows.Forms.Label lblTimerState;

		protected System.Windows.Forms.Panel videoPanelContainer;
		protected System.Windows.Forms.Panel panelVideo;
		protected solmerel.NET.Common.Components.RunStopButton btnAufnahme;
		protected System.Windows.Forms.Timer tmrPlayCount;
		public System.Windows.Forms.Panel panelCountDown;
		protected solmerel.NET.Components.NumberSelector.NumberSelector numberSelector1;
		protected System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.TrackBar seekTrackBar;

		public solmerel.NET.Common.Components.RunStopButton teleprompterButton;

		public NorveBex.Controls.Forms.Style.NorveBexImageButton cmdBildLaden;
		public System.Windows.Forms.OpenFileDialog OpenFielBildLaden;

		private System.Windows.Forms.SaveFileDialog saveFileDialogSound;

		public System.Windows.Forms.ComboBox cbDeviceAuswahl;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The timer and tooltip are created with the components container so Dispose releases
		/// them, and layout stays suspended until all resources are applied.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoControl_));
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.teleprompterButton = new solmerel.NET.Common.Components.RunStopButton();
            this.lblTimerState = new System.Windows.Forms.Label();
            this.videoPanelContainer = new System.Windows.Forms.Panel();
            this.panelCountDown = new System.Windows.Forms.Panel();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.numberSelector1 = new solmerel.NET.Components.NumberSelector.NumberSelector();
            this.btnWiedergabe = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.btnStop = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.lblVideoPart = new System.Windows.Forms.Label();
            this.rtxVideoPartNotes = new System.Windows.Forms.TextBox();
            this.btnAufnahme = new solmerel.NET.Common.Components.RunStopButton();
            this.lblApplicationLength = new System.Windows.Forms.Label();
            this.seekTrackBar = new System.Windows.Forms.TrackBar();
            this.tmrPlayCount = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmdBildLaden = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.OpenFielBildLaden = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogSound = new System.Windows.Forms.SaveFileDialog();
            this.cbDeviceAuswahl = new System.Windows.Forms.ComboBox();
            this.groupBox10.SuspendLayout();
            this.videoPanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seekTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox10
            // 
            this.groupBox10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
            this.groupBox10.Controls.Add(this.teleprompterButton);
            this.groupBox10.Controls.Add(this.lblTimerState);
            this.groupBox10.Controls.Add(this.videoPanelContainer);
            this.groupBox10.Controls.Add(this.numberSelector1);
            this.groupBox10.Controls.Add(this.btnWiedergabe);
            this.groupBox10.Controls.Add(this.btnStop);
            this.groupBox10.Controls.Add(this.lblVideoPart);
            this.groupBox10.Controls.Add(this.rtxVideoPartNotes);
            this.groupBox10.Controls.Add(this.btnAufnahme);
            this.groupBox10.Controls.Add(this.lblApplicationLength);
            this.groupBox10.Controls.Add(this.seekTrackBar);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // teleprompterButton
            // 
            this.teleprompterButton.ColorRun = System.Drawing.Color.LightGreen;
            this.teleprompterButton.ColorStop = System.Drawing.Color.IndianRed;
            this.teleprompterButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.teleprompterButton, "teleprompterButton");
            this.teleprompterButton.Name = "teleprompterButton";
            this.teleprompterButton.ToolTipUnique = null;
            // 
            // lblTimerState
            // 
            resources.ApplyResources(this.lblTimerState, "lblTimerState");
            this.lblTimerState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTimerState.Name = "lblTimerState";
            this.toolTip.SetToolTip(this.lblTimerState, resources.GetString("lblTimerState.ToolTip"));
            // 
            // videoPanelContainer
            // 
            this.videoPanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.videoPanelContainer.Controls.Add(this.panelCountDown);
            this.videoPanelContainer.Controls.Add(this.panelVideo);
            resources.ApplyResources(this.videoPanelContainer, "videoPanelContainer");
            this.videoPanelContainer.Name = "videoPanelContainer";
            // 
            // panelCountDown
            // 
            this.panelCountDown.BackColor = System.Drawing.SystemColors.ControlText;
            this.panelCountDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panelCountDown, "panelCountDown");
            this.panelCountDown.Name = "panelCountDown";
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.SystemColors.ControlText;
            this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panelVideo, "panelVideo");
            this.panelVideo.Name = "panelVideo";
            // 
            // numberSelector1
            // 
            this.numberSelector1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
            resources.ApplyResources(this.numberSelector1, "numberSelector1");
            this.numberSelector1.HighlightBackGroundColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(185)), ((System.Byte)(232)));
            this.numberSelector1.HighlightForeGroundColor = System.Drawing.Color.White;
            this.numberSelector1.Name = "numberSelector1";
            this.numberSelector1.SelectedBackGroundColor = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(98)), ((System.Byte)(168)));
            this.numberSelector1.SelectedFont = new System.Drawing.Font("Tahoma", 12.75F, System.Drawing.FontStyle.Bold);
            this.numberSelector1.SelectedForeGroundColor = System.Drawing.Color.White;
            this.numberSelector1.SelectedNumber = -1;
            // 
            // btnWiedergabe
            // 
            resources.ApplyResources(this.btnWiedergabe, "btnWiedergabe");
            this.btnWiedergabe.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.btnWiedergabe.Name = "btnWiedergabe";
            this.btnWiedergabe.ShowLeftImage = false;
            this.btnWiedergabe.ToolTipUnique = null;
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.btnStop.Name = "btnStop";
            this.btnStop.ShowLeftImage = false;
            this.btnStop.ShowRightImage = false;
            this.btnStop.ToolTipUnique = null;
            // 
            // lblVideoPart
            // 
            this.lblVideoPart.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(185)), ((System.Byte)(232)));
            this.lblVideoPart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblVideoPart, "lblVideoPart");
            this.lblVideoPart.ForeColor = System.Drawing.Color.White;
            this.lblVideoPart.Name = "lblVideoPart";
            // 
            // rtxVideoPartNotes
            // 
            this.rtxVideoPartNotes.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.rtxVideoPartNotes, "rtxVideoPartNotes");
            this.rtxVideoPartNotes.Name = "rtxVideoPartNotes";
            this.rtxVideoPartNotes.ReadOnly = true;
            // 
            // btnAufnahme
            // 
            this.btnAufnahme.ColorRun = System.Drawing.Color.LightGreen;
            this.btnAufnahme.ColorStop = System.Drawing.Color.IndianRed;
            resources.ApplyResources(this.btnAufnahme, "btnAufnahme");
            this.btnAufnahme.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.btnAufnahme.Name = "btnAufnahme";
            this.btnAufnahme.ShowRightImage = false;
            this.btnAufnahme.ToolTipUnique = null;
            // 
            // lblApplicationLength
            // 
            resources.ApplyResources(this.lblApplicationLength, "lblApplicationLength");
            this.lblApplicationLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblApplicationLength.Name = "lblApplicationLength";
            this.toolTip.SetToolTip(this.lblApplicationLength, resources.GetString("lblApplicationLength.ToolTip"));
            // 
            // seekTrackBar
            // 
            resources.ApplyResources(this.seekTrackBar, "seekTrackBar");
            this.seekTrackBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.seekTrackBar.LargeChange = 1;
            this.seekTrackBar.Maximum = 300;
            this.seekTrackBar.Name = "seekTrackBar";
            this.seekTrackBar.TickFrequency = 12;
            this.seekTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tmrPlayCount
            // 
            this.tmrPlayCount.Interval = 500;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            // 
            // cmdBildLaden
            // 
            this.cmdBildLaden.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.cmdBildLaden, "cmdBildLaden");
            this.cmdBildLaden.Name = "cmdBildLaden";
            this.cmdBildLaden.ToolTipUnique = null;
            // 
            // OpenFielBildLaden
            // 
            this.OpenFielBildLaden.FileName = "openFileDialog1";
            // 
            // cbDeviceAuswahl
            // 
            this.cbDeviceAuswahl.FormattingEnabled = true;
            resources.ApplyResources(this.cbDeviceAuswahl, "cbDeviceAuswahl");
            this.cbDeviceAuswahl.Name = "cbDeviceAuswahl";
            // 
            // VideoControl_
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
            this.Controls.Add(this.cbDeviceAuswahl);
            this.Controls.Add(this.cmdBildLaden);
            this.Controls.Add(this.groupBox10);
            resources.ApplyResources(this, "$this");
            this.Name = "VideoControl_";
            this.Load += new System.EventHandler(this.VideoControl_Load);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.videoPanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seekTrackBar)).EndInit();
            this.ResumeLayout(false);

		}

		public VideoControl_()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void VideoControl_Load(object sender, System.EventArgs e)
		{
			string registrySec = "Software";
			string registrySubSec = "Wow6432Node";

			Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registrySec,false);
			Microsoft.Win32.RegistryKey supKey = root.OpenSubKey(registrySubSec);
			// Reading Handle creates the panel's window handle if it does not exist yet, so the
			// skin call gets a real window.
			AppFaceNET.SkinWindowSet(this.panelCountDown.Handle, AppFaceNET.SkinType.LOGIN);
       
            // Load runs after InitializeComponent, so these fixed pixel bounds replace whatever
            // location and size the resources gave the button.
            this.cmdBildLaden.Width = 108;
            this.cmdBildLaden.Height = 22;
            this.cmdBildLaden.Left = 520;
            this.cmdBildLaden.Top = 250;
            
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
