/*
 * Builds a user control with three groups: name, last name and title text boxes; an enclosures
 * list view with select and delete buttons; and a resume document label with a select button and a
 * size label. It also adds a separate file-name list box. Texts, positions and sizes come from the
 * control's resource file through ApplyResources rather than from code. Most fields are protected
 * or public so derived or owning code can reach them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorveBex.Controls.TabUserControls
{
	public class ProfileControl_ : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Label label1;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton selectResumeButton;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton selectEnclosureButton;
		protected System.Windows.Forms.ColumnHeader columnHeader1;
		protected System.Windows.Forms.ColumnHeader columnHeader2;
		protected System.Windows.Forms.OpenFileDialog openFileDialog;
		public System.Windows.Forms.ListView enclosuresListView;
		public solmerel.NET.Components.TextBoxExtended nameTextBox;
		public solmerel.NET.Components.TextBoxExtended lastNameTextBox;
		public solmerel.NET.Components.TextBoxExtended titleTextBox;
		protected System.Windows.Forms.ErrorProvider errorProvider;
		public System.Windows.Forms.Label resumeDocumentLabel;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton deleteEnclosureButton;
		protected System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Label lastNameCaptionLabel;
		protected System.Windows.Forms.Label titleCaptionLabel;
		protected System.Windows.Forms.Label nameCaptionLabel;
		protected System.Windows.Forms.GroupBox enclosuresGroupBox;
		protected System.Windows.Forms.GroupBox resumeDocumentGroupBox;
		protected System.Windows.Forms.Label resumeDocumentSizeLabel;
		protected System.Windows.Forms.Label resumeDocumentCaptionLabel;
		public System.Windows.Forms.ListBox lstFileName;
		public System.Drawing.Printing.PrintDocument printDocument1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Layout is suspended on the control and its group boxes while children are created and
		/// nested, then resumed at the end so layout runs once; BeginInit and EndInit bracket the
		/// ErrorProvider setup the same way.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileControl_));
			
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			
			this.nameTextBox = new solmerel.NET.Components.TextBoxExtended();
			this.lastNameCaptionLabel = new System.Windows.Forms.Label();
			this.lastNameTextBox = new solmerel.NET.Components.TextBoxExtended();
			this.titleTextBox = new solmerel.NET.Components.TextBoxExtended();
			this.titleCaptionLabel = new System.Windows.Forms.Label();
			this.nameCaptionLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.enclosuresGroupBox = new System.Windows.Forms.GroupBox();
			this.enclosuresListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.selectEnclosureButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.deleteEnclosureButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.resumeDocumentLabel = new System.Windows.Forms.Label();
			this.selectResumeButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			
			this.resumeDocumentGroupBox = new System.Windows.Forms.GroupBox();
			this.resumeDocumentSizeLabel = new System.Windows.Forms.Label();
			this.resumeDocumentCaptionLabel = new System.Windows.Forms.Label();			

			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.lstFileName = new System.Windows.Forms.ListBox();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			
			this.groupBox1.SuspendLayout();
			this.enclosuresGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.resumeDocumentGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.nameTextBox);
			this.groupBox1.Controls.Add(this.lastNameCaptionLabel);
			this.groupBox1.Controls.Add(this.lastNameTextBox);
			this.groupBox1.Controls.Add(this.titleTextBox);
			this.groupBox1.Controls.Add(this.titleCaptionLabel);
			this.groupBox1.Controls.Add(this.nameCaptionLabel);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.Name = "nameTextBox";
			// 
			// lastNameCaptionLabel
			// 
			resources.ApplyResources(this.lastNameCaptionLabel, "lastNameCaptionLabel");
			this.lastNameCaptionLabel.Name = "lastNameCaptionLabel";
			// 
			// lastNameTextBox
			// 
			resources.ApplyResources(this.lastNameTextBox, "lastNameTextBox");
			this.lastNameTextBox.Name = "lastNameTextBox";
			// 
			// titleTextBox
			// 
			resources.ApplyResources(this.titleTextBox, "titleTextBox");
			this.titleTextBox.Name = "titleTextBox";
			// 
			// titleCaptionLabel
			// 
			resources.ApplyResources(this.titleCaptionLabel, "titleCaptionLabel");
			this.titleCaptionLabel.Name = "titleCaptionLabel";
			// 
			// nameCaptionLabel
			// 
			resources.ApplyResources(this.nameCaptionLabel, "nameCaptionLabel");
			this.nameCaptionLabel.Name = "nameCaptionLabel";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// enclosuresGroupBox
			// 
			this.enclosuresGroupBox.Controls.Add(this.enclosuresListView);
			this.enclosuresGroupBox.Controls.Add(this.selectEnclosureButton);
			this.enclosuresGroupBox.Controls.Add(this.deleteEnclosureButton);
			resources.ApplyResources(this.enclosuresGroupBox, "enclosuresGroupBox");
			this.enclosuresGroupBox.Name = "enclosuresGroupBox";
			this.enclosuresGroupBox.TabStop = false;
			// 
			// enclosuresListView
			// 
			this.enclosuresListView.BackColor = System.Drawing.Color.White;
			this.enclosuresListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.enclosuresListView.FullRowSelect = true;
			this.enclosuresListView.GridLines = true;
			resources.ApplyResources(this.enclosuresListView, "enclosuresListView");
			this.enclosuresListView.Name = "enclosuresListView";
			this.enclosuresListView.UseCompatibleStateImageBehavior = false;
			this.enclosuresListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// selectEnclosureButton
			//
			this.selectEnclosureButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.selectEnclosureButton, "selectEnclosureButton");
			this.selectEnclosureButton.Name = "selectEnclosureButton";
			this.selectEnclosureButton.ToolTipUnique = null;
			// 
			// deleteEnclosureButton
			// 
			this.deleteEnclosureButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.deleteEnclosureButton, "deleteEnclosureButton");
			this.deleteEnclosureButton.Name = "deleteEnclosureButton";
			this.deleteEnclosureButton.ToolTipUnique = null;
			// 
			// resumeDocumentLabel
			// 
			resources.ApplyResources(this.resumeDocumentLabel, "resumeDocumentLabel");
			this.resumeDocumentLabel.BackColor = System.Drawing.Color.White;
			this.resumeDocumentLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.resumeDocumentLabel.Name = "resumeDocumentLabel";
			// 
			// selectResumeButton
			// 
			resources.ApplyResources(this.selectResumeButton, "selectResumeButton");
			this.selectResumeButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			this.selectResumeButton.Name = "selectResumeButton";
			this.selectResumeButton.ToolTipUnique = null;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "*.pdf";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.RestoreDirectory = true;
			this.openFileDialog.ShowHelp = true;
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			//resumeDocumentGroupBox
			// 
			this.resumeDocumentGroupBox.Controls.Add(this.selectResumeButton);
			this.resumeDocumentGroupBox.Controls.Add(this.resumeDocumentLabel);
			this.resumeDocumentGroupBox.Controls.Add(this.resumeDocumentSizeLabel);
			this.resumeDocumentGroupBox.Controls.Add(this.resumeDocumentCaptionLabel);
			resources.ApplyResources(this.resumeDocumentGroupBox, "resumeDocumentGroupBox");
			this.resumeDocumentGroupBox.Name = "resumeDocumentGroupBox";
			this.resumeDocumentGroupBox.TabStop = false;
			// 
			// resumeDocumentSizeLabel
			// 
			resources.ApplyResources(this.resumeDocumentSizeLabel, "resumeDocumentSizeLabel");
			this.resumeDocumentSizeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.resumeDocumentSizeLabel.Name = "resumeDocumentSizeLabel";
			// 
			// resumeDocumentCaptionLabel
			// 
			resources.ApplyResources(this.resumeDocumentCaptionLabel, "resumeDocumentCaptionLabel");
			this.resumeDocumentCaptionLabel.Name = "resumeDocumentCaptionLabel";
			//
			// lstFileName
			//
			lstFileName.FormattingEnabled = true;
			resources.ApplyResources(this.lstFileName, "lstFileName");
			this.lstFileName.Name = "lstFileName";
			// 
			// ProfileControl_
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.Controls.Add(this.lstFileName);
			this.Controls.Add(this.resumeDocumentGroupBox);
			this.Controls.Add(this.enclosuresGroupBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			resources.ApplyResources(this, "$this");
			this.Name = "ProfileControl_";
			this.Load += new System.EventHandler(this.ProfileControl__Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.enclosuresGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.resumeDocumentGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public ProfileControl_()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// ToolTip and ErrorProvider are created with the components container and are disposed
			// through it; openFileDialog is not in the container, so it is disposed explicitly.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (openFileDialog!=null)
				{
					openFileDialog.Dispose();
				}
			}
			base.Dispose(disposing);
            
		}

		private void ProfileControl__Load(object sender, System.EventArgs e)
		{
		}
	}
}
