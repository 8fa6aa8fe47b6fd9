using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorveBex.Controls.Forms.Style;

namespace NorveBex.Controls.TabUserControls
{
	partial class LanguageSelectorControl
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private NorveBex.Controls.Forms.Style.NorveBexComboBox langComboBox;
		public System.Windows.Forms.Label lblCompanyID;
		public System.Windows.Forms.TextBox txtCompanyID;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (LanguageSelectorControl));
			this.label2 = new System.Windows.Forms.Label ();
			this.langComboBox = new NorveBex.Controls.Forms.Style.NorveBexComboBox ();
			this.label1 = new System.Windows.Forms.Label ();
			this.lblCompanyID = new System.Windows.Forms.Label ();
			this.txtCompanyID = new System.Windows.Forms.TextBox ();
			this.SuspendLayout ();
			// 
			// label2
			// 
			resources.ApplyResources (this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// langComboBox
			// 
			resources.ApplyResources (this.langComboBox, "langComboBox");
			this.langComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.langComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.langComboBox.Name = "langComboBox";
			// 
			// label1
			// 
			resources.ApplyResources (this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblCompanyID
			// 
			resources.ApplyResources (this.lblCompanyID, "lblCompanyID");
			this.lblCompanyID.Name = "lblCompanyID";
			// 
			// txtCompanyID
			// 
			resources.ApplyResources (this.txtCompanyID, "txtCompanyID");
			this.txtCompanyID.Name = "txtCompanyID";
			// 
			// LanguageSelectorControl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.Controls.Add (txtCompanyID);
			this.Controls.Add (lblCompanyID);
			this.Controls.Add (label1);
			this.Controls.Add (label2);
			this.Controls.Add (langComboBox);
			this.Name = "LanguageSelectorControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.LanguageSelectorControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
