/*
 * A WinForms user control with a group box for editing a section title and a note, plus image
 * buttons, two video-source radio buttons, a hidden list box and a picture box.
 * InitializeComponent creates the controls and takes their text, layout and tooltips from the
 * resource file. The only event it wires is Load. The Load handler then overrides part of that
 * layout with fixed pixel values and sets the initial visibility and selection. The controls are
 * public or protected fields, so outside or derived code can reach them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorveBex.Controls.TabUserControls
{
	public class ScriptControl_ : System.Windows.Forms.UserControl
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.GroupBox gbxClassifiyCaption;
		public System.Windows.Forms.ListBox lstAuflistung;
		public System.Windows.Forms.TextBox txtNotitz;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnUp;
		protected System.Windows.Forms.VScrollBar vsbLabelScroll;
		public System.Windows.Forms.Panel pnlGliederung;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnNeu;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnSpeichern;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnLöschen;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton btnDown;
		protected System.Windows.Forms.Label lblAbschnitt;
		protected System.Windows.Forms.Label lblNotitz;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton insertAppExamplesButton;
		protected System.Windows.Forms.Label insertAppExamplesCaptionLabel;
		protected System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.ErrorProvider errorProvider;
		public System.Windows.Forms.RadioButton rBexternVideoImport;
		public System.Windows.Forms.RadioButton rBCVOneNormal;
		public NorveBex.Controls.Forms.Style.NorveBexImageButton cmdVideoImportieren;
		public System.Windows.Forms.OpenFileDialog OFDVideoImport;
		public System.Windows.Forms.Label lblVideoStatus;
		public System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.PictureBox picBoxZeit;
		public solmerel.NET.Components.TextBoxExtended txtAbschnitt;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptControl_));
			this.gbxClassifiyCaption = new System.Windows.Forms.GroupBox();
			this.lblVideoStatus = new System.Windows.Forms.Label();
			this.rBexternVideoImport = new System.Windows.Forms.RadioButton();
			this.cmdVideoImportieren = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.rBCVOneNormal = new System.Windows.Forms.RadioButton();
			this.txtAbschnitt = new solmerel.NET.Components.TextBoxExtended();
			this.btnLöschen = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.btnSpeichern = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.txtNotitz = new System.Windows.Forms.TextBox();
			this.btnUp = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.pnlGliederung = new System.Windows.Forms.Panel();
			this.lblNotitz = new System.Windows.Forms.Label();
			this.btnNeu = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.btnDown = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.lblAbschnitt = new System.Windows.Forms.Label();
			this.vsbLabelScroll = new System.Windows.Forms.VScrollBar();
			this.lstAuflistung = new System.Windows.Forms.ListBox();
			this.insertAppExamplesButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.insertAppExamplesCaptionLabel = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.OFDVideoImport = new System.Windows.Forms.OpenFileDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.picBoxZeit = new System.Windows.Forms.PictureBox();
			this.gbxClassifiyCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxZeit)).BeginInit();
			this.SuspendLayout();
			// 
			// gbxClassifiyCaption
			// 
			this.gbxClassifiyCaption.Controls.Add(this.lblVideoStatus);
			this.gbxClassifiyCaption.Controls.Add(this.rBexternVideoImport);
			this.gbxClassifiyCaption.Controls.Add(this.cmdVideoImportieren);
			this.gbxClassifiyCaption.Controls.Add(this.rBCVOneNormal);
			this.gbxClassifiyCaption.Controls.Add(this.txtAbschnitt);
			this.gbxClassifiyCaption.Controls.Add(this.btnLöschen);
			this.gbxClassifiyCaption.Controls.Add(this.btnSpeichern);
			this.gbxClassifiyCaption.Controls.Add(this.txtNotitz);
			this.gbxClassifiyCaption.Controls.Add(this.btnUp);
			this.gbxClassifiyCaption.Controls.Add(this.pnlGliederung);
			this.gbxClassifiyCaption.Controls.Add(this.lblNotitz);
			this.gbxClassifiyCaption.Controls.Add(this.btnNeu);
			this.gbxClassifiyCaption.Controls.Add(this.btnDown);
			this.gbxClassifiyCaption.Controls.Add(this.lblAbschnitt);
			this.gbxClassifiyCaption.Controls.Add(this.vsbLabelScroll);
			this.gbxClassifiyCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.gbxClassifiyCaption, "gbxClassifiyCaption");
			this.gbxClassifiyCaption.Name = "gbxClassifiyCaption";
			this.gbxClassifiyCaption.TabStop = false;
			// 
			// lblVideoStatus
			// 
			resources.ApplyResources(this.lblVideoStatus, "lblVideoStatus");
			this.lblVideoStatus.Name = "lblVideoStatus";
			// 
			// rBexternVideoImport
			// 
			resources.ApplyResources(this.rBexternVideoImport, "rBexternVideoImport");
			this.rBexternVideoImport.Name = "rBexternVideoImport";
			this.rBexternVideoImport.TabStop = true;
			this.rBexternVideoImport.UseVisualStyleBackColor = true;
			// 
			// cmdVideoImportieren
			// 
			this.cmdVideoImportieren.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.cmdVideoImportieren, "cmdVideoImportieren");
			this.cmdVideoImportieren.Name = "cmdVideoImportieren";
			this.cmdVideoImportieren.ToolTipUnique = null;
			// 
			// rBCVOneNormal
			// 
			resources.ApplyResources(this.rBCVOneNormal, "rBCVOneNormal");
			this.rBCVOneNormal.Name = "rBCVOneNormal";
			this.rBCVOneNormal.TabStop = true;
			this.rBCVOneNormal.UseVisualStyleBackColor = true;
			// 
			// txtAbschnitt
			// 
			resources.ApplyResources(this.txtAbschnitt, "txtAbschnitt");
			this.txtAbschnitt.Name = "txtAbschnitt";
			// 
			// btnLöschen
			// 
			this.btnLöschen.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.btnLöschen, "btnLöschen");
			this.btnLöschen.Name = "btnLöschen";
			this.btnLöschen.ShowLeftImage = false;
			this.toolTip.SetToolTip(this.btnLöschen, resources.GetString("btnLöschen.ToolTip"));
			this.btnLöschen.ToolTipUnique = null;
			// 
			// btnSpeichern
			// 
			this.btnSpeichern.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
			this.btnSpeichern.Name = "btnSpeichern";
			this.toolTip.SetToolTip(this.btnSpeichern, resources.GetString("btnSpeichern.ToolTip"));
			this.btnSpeichern.ToolTipUnique = null;
			// 
			// txtNotitz
			// 
			resources.ApplyResources(this.txtNotitz, "txtNotitz");
			this.txtNotitz.Name = "txtNotitz";
			// 
			// btnUp
			// 
			this.btnUp.CaptionMode = solmerel.NET.Components.ImageButton.CaptionModes.Image;
			this.btnUp.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.ShowRightImage = false;
			this.btnUp.ToolTipUnique = null;
			// 
			// pnlGliederung
			// 
			this.pnlGliederung.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pnlGliederung, "pnlGliederung");
			this.pnlGliederung.Name = "pnlGliederung";
			// 
			// lblNotitz
			// 
			resources.ApplyResources(this.lblNotitz, "lblNotitz");
			this.lblNotitz.Name = "lblNotitz";
			// 
			// btnNeu
			// 
			this.btnNeu.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.btnNeu, "btnNeu");
			this.btnNeu.Name = "btnNeu";
			this.btnNeu.ShowRightImage = false;
			this.toolTip.SetToolTip(this.btnNeu, resources.GetString("btnNeu.ToolTip"));
			this.btnNeu.ToolTipUnique = null;
			// 
			// btnDown
			// 
			this.btnDown.ArrowDirection = solmerel.NET.Components.ImageButton.ArrowDirections.Down;
			this.btnDown.CaptionMode = solmerel.NET.Components.ImageButton.CaptionModes.Image;
			this.btnDown.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.ShowLeftImage = false;
			this.btnDown.ToolTipUnique = null;
			// 
			// lblAbschnitt
			// 
			resources.ApplyResources(this.lblAbschnitt, "lblAbschnitt");
			this.lblAbschnitt.Name = "lblAbschnitt";
			// 
			// vsbLabelScroll
			// 
			resources.ApplyResources(this.vsbLabelScroll, "vsbLabelScroll");
			this.vsbLabelScroll.LargeChange = 1;
			this.vsbLabelScroll.Maximum = 3;
			this.vsbLabelScroll.Name = "vsbLabelScroll";
			this.vsbLabelScroll.TabStop = true;
			// 
			// lstAuflistung
			// 
			this.lstAuflistung.FormattingEnabled = true;
			resources.ApplyResources(this.lstAuflistung, "lstAuflistung");
			this.lstAuflistung.Name = "lstAuflistung";
			// 
			// insertAppExamplesButton
			// 
			this.insertAppExamplesButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.insertAppExamplesButton, "insertAppExamplesButton");
			this.insertAppExamplesButton.Name = "insertAppExamplesButton";
			this.insertAppExamplesButton.ToolTipUnique = null;
			// 
			// insertAppExamplesCaptionLabel
			// 
			resources.ApplyResources(this.insertAppExamplesCaptionLabel, "insertAppExamplesCaptionLabel");
			this.insertAppExamplesCaptionLabel.Name = "insertAppExamplesCaptionLabel";
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// OFDVideoImport
			// 
			this.OFDVideoImport.FileName = "openFileDialog1";
			// 
			// picBoxZeit
			// 
			resources.ApplyResources(this.picBoxZeit, "picBoxZeit");
			this.picBoxZeit.Name = "picBoxZeit";
			this.picBoxZeit.TabStop = false;
			// 
			// ScriptControl_
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.Controls.Add(this.picBoxZeit);
			this.Controls.Add(this.lstAuflistung);
			this.Controls.Add(this.insertAppExamplesCaptionLabel);
			this.Controls.Add(this.insertAppExamplesButton);
			this.Controls.Add(this.gbxClassifiyCaption);
			resources.ApplyResources(this, "$this");
			this.Name = "ScriptControl_";
			this.Load += new System.EventHandler(this.ScriptControl__Load);
			this.gbxClassifiyCaption.ResumeLayout(false);
			this.gbxClassifiyCaption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxZeit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	
		#region constructor & destructor

		public ScriptControl_()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adding the control to the container first means that disposing the container also
		/// disposes this control.
		/// </summary>
		public ScriptControl_(System.ComponentModel.IContainer container)
		{	
			container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion	

		private void ScriptControl__Load(object sender, System.EventArgs e)
		{
			// Load runs after InitializeComponent, so the values set here replace the resource
			// layout.
			this.lstAuflistung.Visible = false;


			rBCVOneNormal.Left = 284;
			rBCVOneNormal.Top =26;
			rBCVOneNormal.Width =164;
			rBCVOneNormal.Height=17;
			// Both radio buttons share gbxClassifiyCaption, so checking this one leaves the normal
			// option selected.
			rBCVOneNormal.Checked=true;
			rBexternVideoImport.Left = 474;
			rBexternVideoImport.Top = 26;
			rBexternVideoImport.Width = 154;
			rBexternVideoImport.Height = 17;
			rBexternVideoImport.Checked = false;
			cmdVideoImportieren.Left=560;
			cmdVideoImportieren.Top =103;
			cmdVideoImportieren.Width =169;
			cmdVideoImportieren.Height=22;
			// The import button and the status label start hidden.
			cmdVideoImportieren.Visible =false;
			lblAbschnitt.Left =281;
			lblAbschnitt.Top=56;
			txtAbschnitt.Left = 281;
			txtAbschnitt.Top = 72;
			lblNotitz.Left = 281;
			lblNotitz.Top = 103;
			txtNotitz.Left =281;
			txtNotitz.Top=120;
			txtNotitz.Width=448;
			txtNotitz.Height=136;
			lblVideoStatus.Left = 400;
			lblVideoStatus.Top = 216;
			lblVideoStatus.Width = 200;
			lblVideoStatus.Height = 13;
			lblVideoStatus.Visible = false;
			picBoxZeit.Width = 50;
			picBoxZeit.Height = 50;
		
			
		}

	

	
	}
}
