/*
 * Drop-down list of six web fonts, owner-drawn so each entry's name appears in that entry's own
 * font. Both constructors fill the list and preselect Verdana. The designer class hides Text and
 * Items so they are not edited at design time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorveBex.Controls.Forms.Style;
using NorveBex.Data.UserData;

namespace NorveBex.Controls.UserControls
{
	[Designer(typeof(FontComboBoxDesigner))]
	public class FontComboBox : NorveBexComboBox
	{
		private Container components = null;

		private void InitializeComponent()
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Size = new System.Drawing.Size(121, 20);
		}

		public FontComboBox(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
			fillIWebFonts();
		}

		public FontComboBox()
		{
			InitializeComponent();
			fillIWebFonts();
		}

		private void fillIWebFonts()
		{
			this.Items.Add(WebFont.Arial);
			this.Items.Add(WebFont.TimesNewRoman);
			this.Items.Add(WebFont.CourierNew);
			this.Items.Add(WebFont.Georgia);					
			this.Items.Add(WebFont.Verdana);
			this.Items.Add(WebFont.Geneva);

			// Index 4 is WebFont.Verdana in the order added above, so reordering the Add calls
			// changes the default.
			this.SelectedItem = this.Items[4];
		} // FillIWebFonts

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Index -1 arrives when the box draws with no item, e.g. the edit area while nothing
			// is selected.
			if (e.Index == -1 || e.Index >= this.Items.Count) return;

			// Draw the background of the item.
			e.DrawBackground();
			if((e.State & DrawItemState.Focus) != 0)
			{
				e.DrawFocusRectangle();
			}

			// Print text
			System.Drawing.Brush brush = null;

			try
			{
				brush = new System.Drawing.SolidBrush(e.ForeColor);
				// Uses the item's own Font and the name taken from it, not the combo box's Font.
				e.Graphics.DrawString(((WebFont)this.Items[e.Index]).Font.Name, ((WebFont)this.Items[e.Index]).Font, brush, e.Bounds);
			}
			finally
			{
				if (brush != null)
					brush.Dispose();

				brush = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			///
			/// Required for WindowsForms Class Composition Designer support
			///
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				this.Items.Clear();			
			}
			base.Dispose(disposing);
		}
	} // class FontComboBox
}
