/*
 * A language drop-down user control: callers fill its list through LangItems and read or set the
 * choice through SelectedLang, while InitializeComponent builds the combo box and labels.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NorveBex.Controls.Forms.Style;

namespace NorveBex.Controls.TabUserControls
{
	/// <summary>
	/// Summary description for LanguageSelectorControl.
	/// </summary>
	public partial class LanguageSelectorControl : UserControl
	{
		public LanguageSelectorControl ()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
		}

		/// <summary>
		/// Returns the combo box's live item collection, so changes here show directly in the list.
		/// </summary>
		public System.Collections.IList LangItems {
			get {
				return (langComboBox.Items as IList);
			}
		}

		public string SelectedLang {
			get {
				// Gives an empty string, not null, when nothing is selected.
				if (langComboBox.SelectedItem != null)
					return (langComboBox.SelectedItem as string);
				else
					return string.Empty;
			}
			set {
				langComboBox.SelectedItem = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		private void LanguageSelectorControl_Load (object sender, EventArgs e)
		{

		}
	}
}
