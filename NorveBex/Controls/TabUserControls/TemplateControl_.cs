/*
 * Builds a template settings panel: colour swatch labels and buttons for title and video colours,
 * font, size and language pickers, a picture selector in a group box, a colour preview, a link
 * label, a password box with a checkbox, and a reset/delete context menu. InitializeComponent
 * creates and lays out every control, taking text and positions from resources. The class attaches
 * only an empty Load handler, so button and selection behaviour must be wired elsewhere, such as a
 * subclass using the protected fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorveBex.Core;
using NorveBex.Data;
using NorveBex.Templates;

namespace NorveBex.Controls.TabUserControls
{
	public class TemplateControl_ : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.ColorDialog colorDialog;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton titleBackroundButton;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton videoBackroundButton;
		protected System.Windows.Forms.Label label6;
		protected System.Windows.Forms.Label label7;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton videoForegroundButton;
		protected System.Windows.Forms.Label titleBackgroundLabel;
		protected System.Windows.Forms.Label videoBackgroundLabel;
		protected System.Windows.Forms.Label videoForegroundLabel;
		/// <summary>
		/// Unlike the other fields, this one is public, so code outside the class and its
		/// subclasses can reach the preview button.
		/// </summary>
		public NorveBex.Controls.Forms.Style.NorveBexImageButton previewButton;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label label3;
		protected NorveBex.Controls.UserControls.SizeComboBox sizeComboBox;
		protected NorveBex.Controls.UserControls.FontComboBox fontComboBox;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Label label4;
		protected NorveBex.Controls.Forms.Style.NorveBexComboBox templateLanguageComboBox;
		protected System.Windows.Forms.GroupBox groupBox2;
		protected System.Windows.Forms.GroupBox templatesGroupBox;
        protected NorveBex.Templates.ColorPreview colorPreview;
		protected solmerel.NET.Components.PictureSelector.PictureSelector pictureSelector;
		protected System.Windows.Forms.LinkLabel onlineTemplatesLinkLabel;
		protected NorveBex.Controls.Forms.Style.NorveBexCheckBox securedCheckBox;
		protected System.Windows.Forms.Label label5;
		protected System.Windows.Forms.TextBox passwordTextBox;
		protected System.Windows.Forms.ErrorProvider errorProvider;
		protected System.Windows.Forms.GroupBox passwordGroupBox;
		protected System.Windows.Forms.ContextMenu templateContextMenu;
		protected System.Windows.Forms.MenuItem resetMenuItem;
		protected System.Windows.Forms.MenuItem deleteMenuItem;
		protected System.Windows.Forms.ToolTip toolTip;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateControl_));
            this.titleBackgroundLabel = new System.Windows.Forms.Label();
            this.titleBackroundButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.label2 = new System.Windows.Forms.Label();
            this.videoBackgroundLabel = new System.Windows.Forms.Label();
            this.videoBackroundButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.videoForegroundButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.videoForegroundLabel = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.previewButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.templateLanguageComboBox = new NorveBex.Controls.Forms.Style.NorveBexComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sizeComboBox = new NorveBex.Controls.UserControls.SizeComboBox(this.components);
            this.fontComboBox = new NorveBex.Controls.UserControls.FontComboBox(this.components);
            this.pictureSelector = new solmerel.NET.Components.PictureSelector.PictureSelector();
            this.templatesGroupBox = new System.Windows.Forms.GroupBox();
            this.colorPreview = new NorveBex.Templates.ColorPreview();
            this.onlineTemplatesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.securedCheckBox = new NorveBex.Controls.Forms.Style.NorveBexCheckBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordGroupBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.templateContextMenu = new System.Windows.Forms.ContextMenu();
            this.resetMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.templatesGroupBox.SuspendLayout();
            this.passwordGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBackgroundLabel
            // 
            this.titleBackgroundLabel.BackColor = System.Drawing.Color.White;
            this.titleBackgroundLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.titleBackgroundLabel, "titleBackgroundLabel");
            this.titleBackgroundLabel.Name = "titleBackgroundLabel";
            // 
            // titleBackroundButton
            // 
            this.titleBackroundButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.titleBackroundButton, "titleBackroundButton");
            this.titleBackroundButton.Name = "titleBackroundButton";
            this.titleBackroundButton.ToolTipUnique = null;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // videoBackgroundLabel
            // 
            this.videoBackgroundLabel.BackColor = System.Drawing.Color.White;
            this.videoBackgroundLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.videoBackgroundLabel, "videoBackgroundLabel");
            this.videoBackgroundLabel.Name = "videoBackgroundLabel";
            // 
            // videoBackroundButton
            // 
            this.videoBackroundButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.videoBackroundButton, "videoBackroundButton");
            this.videoBackroundButton.Name = "videoBackroundButton";
            this.videoBackroundButton.ToolTipUnique = null;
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
            // videoForegroundButton
            // 
            this.videoForegroundButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.videoForegroundButton, "videoForegroundButton");
            this.videoForegroundButton.Name = "videoForegroundButton";
            this.videoForegroundButton.ToolTipUnique = null;
            // 
            // videoForegroundLabel
            // 
            this.videoForegroundLabel.BackColor = System.Drawing.Color.Black;
            this.videoForegroundLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.videoForegroundLabel, "videoForegroundLabel");
            this.videoForegroundLabel.Name = "videoForegroundLabel";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.ShowHelp = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // previewButton
            // 
            this.previewButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ToolTipUnique = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.titleBackgroundLabel);
            this.groupBox1.Controls.Add(this.titleBackroundButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.videoBackgroundLabel);
            this.groupBox1.Controls.Add(this.videoBackroundButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // templateLanguageComboBox
            // 
            this.templateLanguageComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.templateLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.templateLanguageComboBox, "templateLanguageComboBox");
            this.templateLanguageComboBox.Name = "templateLanguageComboBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.videoForegroundButton);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.videoForegroundLabel);
            this.groupBox2.Controls.Add(this.templateLanguageComboBox);
            this.groupBox2.Controls.Add(this.sizeComboBox);
            this.groupBox2.Controls.Add(this.fontComboBox);
            this.groupBox2.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // sizeComboBox
            // 
            this.sizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.sizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.sizeComboBox, "sizeComboBox");
            this.sizeComboBox.Name = "sizeComboBox";
            // 
            // fontComboBox
            // 
            this.fontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.fontComboBox, "fontComboBox");
            this.fontComboBox.Name = "fontComboBox";
            // 
            // pictureSelector
            // 
            resources.ApplyResources(this.pictureSelector, "pictureSelector");
            this.pictureSelector.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureSelector.HighlightBorderWith = 3;
            this.pictureSelector.HighlightColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(196)), ((System.Byte)(238)));
            this.pictureSelector.Name = "pictureSelector";
            this.pictureSelector.SelectedColor = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(98)), ((System.Byte)(168)));
            // 
            // templatesGroupBox
            // 
            this.templatesGroupBox.Controls.Add(this.pictureSelector);
            resources.ApplyResources(this.templatesGroupBox, "templatesGroupBox");
            this.templatesGroupBox.Name = "templatesGroupBox";
            this.templatesGroupBox.TabStop = false;
            // 
            // colorPreview
            // 
            resources.ApplyResources(this.colorPreview, "colorPreview");
            this.colorPreview.Name = "colorPreview";
            this.colorPreview.TitleBackgroundColor = System.Drawing.Color.White;
            this.colorPreview.TitleForegroundColor = System.Drawing.SystemColors.ControlText;
            this.colorPreview.VideoBackgroundColor = System.Drawing.Color.White;
            this.colorPreview.VideoForegroundColor = System.Drawing.SystemColors.ControlText;
            // 
            // onlineTemplatesLinkLabel
            // 
            this.onlineTemplatesLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(104)), ((System.Byte)(32)));
            resources.ApplyResources(this.onlineTemplatesLinkLabel, "onlineTemplatesLinkLabel");
            this.onlineTemplatesLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(106)), ((System.Byte)(166)));
            this.onlineTemplatesLinkLabel.Name = "onlineTemplatesLinkLabel";
            this.onlineTemplatesLinkLabel.TabStop = true;
            this.onlineTemplatesLinkLabel.UseCompatibleTextRendering = true;
            // 
            // securedCheckBox
            // 
            resources.ApplyResources(this.securedCheckBox, "securedCheckBox");
            this.securedCheckBox.Name = "securedCheckBox";
            this.securedCheckBox.UseVisualStyleBackColor = false;
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.passwordTextBox.Name = "passwordTextBox";
            // 
            // passwordGroupBox
            // 
            this.passwordGroupBox.Controls.Add(this.passwordTextBox);
            this.passwordGroupBox.Controls.Add(this.securedCheckBox);
            this.passwordGroupBox.Controls.Add(this.label5);
            resources.ApplyResources(this.passwordGroupBox, "passwordGroupBox");
            this.passwordGroupBox.Name = "passwordGroupBox";
            this.passwordGroupBox.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // templateContextMenu
            // 
            this.templateContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.resetMenuItem,
            this.deleteMenuItem});
            // 
            // resetMenuItem
            // 
            this.resetMenuItem.Index = 0;
            resources.ApplyResources(this.resetMenuItem, "resetMenuItem");
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Index = 1;
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // TemplateControl_
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
            this.Controls.Add(this.onlineTemplatesLinkLabel);
            this.Controls.Add(this.colorPreview);
            this.Controls.Add(this.passwordGroupBox);
            this.Controls.Add(this.templatesGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.previewButton);
            resources.ApplyResources(this, "$this");
            this.Name = "TemplateControl_";
            this.Load += new System.EventHandler(this.TemplateControl__Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.templatesGroupBox.ResumeLayout(false);
            this.passwordGroupBox.ResumeLayout(false);
            this.passwordGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion



		/// <summary>
		/// InitializeComponent must run before any field is touched, since every control field is
		/// null until it is created there.
		/// </summary>
		public TemplateControl_()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container also owns the size and font combo boxes, the error provider and
				// the tool tip, which were given this.components when they were created.
				if(components != null)
				{
					components.Dispose();
				}
				// The colour preview and colour dialog were never registered in the container, so
				// they are disposed here.
				if( colorPreview != null)
					colorPreview.Dispose();
				if (this.colorDialog != null)
				{
					this.colorDialog.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Wired to Load in InitializeComponent; the body is empty.
		/// </summary>
		private void TemplateControl__Load(object sender, System.EventArgs e)
		{

		}

	}
}
