/*
 * Shows a drop-down-only combo box listing the byte values 8 to 14 and preselecting one. Each
 * constructor sets the style and size first, then fills the items.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace NorveBex.Controls.UserControls
{
	[Designer(typeof(SizeComboBoxDesigner))]
	public class SizeComboBox : NorveBex.Controls.Forms.Style.NorveBexComboBox
	{
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Size = new System.Drawing.Size(121, 20);

		}

		public SizeComboBox(System.ComponentModel.IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			fillSizes();
		}

		public SizeComboBox()
		{
			InitializeComponent();
			fillSizes();
		}

		private void fillSizes()
		{
			byte[] values = new byte[] { 8, 9, 10, 11, 12, 13, 14};
			foreach (byte value in values)
			{
				this.Items.Add(value);
			}
			// values[4] is 12, so 12 is selected at start.
			this.SelectedItem = values[4];
		}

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
