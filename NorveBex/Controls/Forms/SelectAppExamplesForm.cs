/*
 * Lets the user choose application examples for one language. The constructor queues a switch to
 * the language download control, and its LanguageSelected event fills the list with the examples
 * stored under that language. Each row carries a checkbox embedded in column 0. Checkbox changes
 * keep a count in _iSelected that enables OK. On closing, the checked rows are copied by row index
 * into SelectedAppExamples.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using NorveBex.Data.UserData;
using NorveBex.Core.Resources;
using NorveBex.Core;
using NorveBex.Controls;
using NorveBex.Controls.Forms.Style;
using ICSharpCode.SharpZipLib.Zip;

using solmerel.NET.Components;
using WMPLib;

namespace NorveBex.Controls.Forms
{
	public class SelectAppExamplesForm: Form
	{
		#region vars
		private NorveBexImageButton btnOK;
		private NorveBexImageButton btnCancel;
		
		private System.ComponentModel.IContainer components = null;	
		private ColumnHeader chSelection;
		private ColumnHeader chCaption;
		private ColumnHeader chContend;
		private NorveBex.Controls.TabUserControls.LanguageDownloadControl languageDownloadControlCtrl;
		private	ListViewEx appExamplesListViewEx;

		ApplicationExamples _SelectedAppExamples;
		int _iSelected;
		private delegate void AppExamplesDelegate();
		#endregion
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAppExamplesForm));
			this.btnOK = new NorveBexImageButton();
			this.btnCancel = new NorveBexImageButton();
			this.appExamplesListViewEx = new ListViewEx();
			this.chSelection = new ColumnHeader();
			this.chCaption = new ColumnHeader();
			this.chContend = new ColumnHeader();
			this.languageDownloadControlCtrl = new NorveBex.Controls.TabUserControls.LanguageDownloadControl();
			
			this.SuspendLayout();
			
			#region btnOK
			resources.ApplyResources(this.btnOK, "btnOK");			
			this.btnOK.FocusBorderOffset = new System.Drawing.Size(0, 0);
			this.btnOK.Name = "btnOK";
			this.btnOK.ToolTipUnique = null;
			#endregion
			#region btnCancel
			resources.ApplyResources(this.btnCancel, "btnCancel");			
			this.btnCancel.FocusBorderOffset = new System.Drawing.Size(0, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ToolTipUnique = null;
			#endregion
			#region appExamplesListViewEx						
			resources.ApplyResources(this.appExamplesListViewEx, "appExamplesListViewEx");
			this.appExamplesListViewEx.AutoArrange = false;			
			this.appExamplesListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.chSelection,
																									this.chCaption,
																									this.chContend});			
			this.appExamplesListViewEx.FullRowSelect = true;
			this.appExamplesListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.appExamplesListViewEx.MultiSelect = false;
			this.appExamplesListViewEx.Name = "appExamplesListViewEx";
			this.appExamplesListViewEx.UseCompatibleStateImageBehavior = false;			
			this.appExamplesListViewEx.View = System.Windows.Forms.View.Details;
			this.appExamplesListViewEx.DoubleClick += new System.EventHandler(this.appExamplesListViewEx_DoubleClick);
			#endregion
			#region ColumnHeaders
			resources.ApplyResources(this.chSelection, "chSelection");

			resources.ApplyResources(this.chCaption, "chCaption");

			resources.ApplyResources(this.chContend, "chContend");
			#endregion
			#region languageDownloadControlCtrl
			resources.ApplyResources(this.languageDownloadControlCtrl, "languageDownloadControlCtrl");
			this.languageDownloadControlCtrl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));			
			this.languageDownloadControlCtrl.Name = "languageDownloadControlCtrl";			
			this.languageDownloadControlCtrl.LanguageSelected += new NorveBex.Controls.TabUserControls.LanguageDownloadControl.ExitDelegate(this.languageDownloadControlCtrl_LanguageSelected);
			#endregion
			#region frmSelectAppExamples
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));			
			this.Controls.Add(this.languageDownloadControlCtrl);
			this.Controls.Add(this.appExamplesListViewEx);										  			
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);			
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectAppExamplesForm";
			this.ShowInTaskbar = false;			
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSelectAppExamples_Closing);									
			this.Load += new EventHandler(SelectAppExamplesForm_Load);
			#endregion
			this.ResumeLayout(false);
		}
		#region Prop
		public ApplicationExamples SelectedAppExamples
		{
			get{ return _SelectedAppExamples;}
			set{ _SelectedAppExamples =  value;}
		}
		#endregion

		string selectedLang = string.Empty;

		public SelectAppExamplesForm()
		{		
			InitializeComponent();

			_SelectedAppExamples = new ApplicationExamples();

			this.languageDownloadControlCtrl.BringToFront();
			// Queued rather than called directly, so the panel switch runs after the constructor
			// returns, on the main form's thread.
			MainForm.GetInstance.BeginInvoke(new AppExamplesDelegate(checkForAppExamples));
		} // SelectAppExamples

		private void checkForAppExamples()
		{
			try
			{
				Application.DoEvents();
				this.appExamplesListViewEx.Hide();
				this.languageDownloadControlCtrl.Show();
			}				
			catch(Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
		}

		private void languageDownloadControlCtrl_LanguageSelected()
		{
			this.languageDownloadControlCtrl.Hide();
			this.appExamplesListViewEx.Show();
			// Kept so the Closing handler can look up the same example collection that filled the
			// list.
			this.selectedLang = this.languageDownloadControlCtrl.SelectedLang;
			
			if(UserProfileColl.Current.NesessaryData.AppExamples.Count > 0)
			{
				CreateList(this.selectedLang);
			}				
		}
		
		protected void CreateList(string lang)
		{
			// Starts at -1 so the pre-increment gives row index 0 for the first example, matching
			// the index the ListView assigns to the added item.
			sbyte i=-1;
			
			foreach(ApplicationExample ae in (ApplicationExamples)UserProfileColl.Current.NesessaryData.AppExamples[lang])
			{
				i = ++i;
				
				// Column 0 stays empty because the checkbox is placed over it; line breaks in the
				// content become spaces so it fits on one row.
				string[] items = {string.Empty,
								 ae.Name,
								 ae.Contend.Replace(Environment.NewLine, " ")};
				
				this.appExamplesListViewEx.Items.Add(new ListViewItem(items));			
		
				NorveBexCheckBox chk = new NorveBexCheckBox();
				chk.Size = new Size(14,14);
				chk.FlatStyle = FlatStyle.System;
				chk.CheckedChanged += new EventHandler(c_CheckedChanged);

				appExamplesListViewEx.AddEmbeddedControl(chk, 0, i, DockStyle.None);
			}
		}

		private void c_CheckedChanged(object sender,EventArgs e)
		{
			// Example: checking two boxes and unchecking one leaves 1, so OK stays enabled; back
			// at 0 it is disabled.
			this._iSelected += ((CheckBox)sender).Checked ? 1 : -1;
			
			this.btnOK.Enabled = this._iSelected > 0;
		}

		private void appExamplesListViewEx_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.appExamplesListViewEx.SelectedItems.Count > 0)
			{
				NorveBexCheckBox cb = ((NorveBexCheckBox)this.appExamplesListViewEx.GetEmbeddedControl(0, this.appExamplesListViewEx.SelectedItems[0].Index));

				// Toggling Checked raises CheckedChanged, so a double-click updates the count just
				// as a click on the box does.
				cb.Checked = !cb.Checked;
			}
		}
		
		private void frmSelectAppExamples_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(UserProfileColl.Current.NesessaryData.AppExamples != null &&
					this._iSelected > 0)
				{
					foreach(DictionaryEntry de in UserProfileColl.Current.NesessaryData.Languages)
					{
						// Only the first language key that starts with the current UI culture name
						// is considered; the method returns after it whether or not selectedLang
						// is listed there.
						if(((string)de.Key).StartsWith(ResourcesManager.CurrentUICulture.Name))
						{											
							foreach(string s in (string[])de.Value)
							{
								if(s == this.selectedLang)
								{
									for(byte i=0;i<this.appExamplesListViewEx.Items.Count;i++)
									{							
										CheckBox cb = this.appExamplesListViewEx.GetEmbeddedControl(0, i) as CheckBox;
									
										if(cb != null &&
											cb.Checked)
										{
											// Row i maps to item i of the collection because
											// CreateList added rows in that collection's
											// enumeration order.
											this._SelectedAppExamples.Add(((ApplicationExamples)UserProfileColl.Current.NesessaryData.AppExamples[this.selectedLang])[i]);
										}
									}
									return;
								}
							}
							
							return;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}		
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(this.languageDownloadControlCtrl != null)
				{
					this.languageDownloadControlCtrl.Dispose();
				}

				if(this.appExamplesListViewEx != null)
				{ 
					this.appExamplesListViewEx.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void SelectAppExamplesForm_Load(object sender, EventArgs e)
		{
		}
	} // class SelectAppExaples
}
