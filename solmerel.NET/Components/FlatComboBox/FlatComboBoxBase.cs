using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.FlatComboBox
{
	/// <summary>
	/// A combo box drawn flat: after the system paints it, the border and the drop down button
	/// are painted over by the subclass, in the state of the mouse; the items are owner drawn.
	/// </summary>
	[DesignerCategory("Code")]
	public abstract class FlatComboBoxBase : ComboBox
	{
		private const int WM_PAINT = 0x000F;

		/// <summary>
		/// Width of the drop down button at the right edge.
		/// </summary>
		public static readonly int DropDownButtonWidth = SystemInformation.VerticalScrollBarWidth;

		private bool mouseOver = false;

		protected FlatComboBoxBase()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// Gets whether the mouse is over the control.
		/// </summary>
		protected bool MouseOver
		{
			get { return mouseOver; }
		}

		protected abstract void PaintControlBorder(Graphics graphics);
		protected abstract void PaintDropDown(Graphics graphics);
		protected abstract void PaintDropDownHot(Graphics graphics);
		protected abstract void PaintDropDownPushed(Graphics graphics);
		protected abstract void PaintDropDownDisabled(Graphics graphics);
		protected abstract void PaintItems(DrawItemEventArgs e);

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT)
			{
				using (Graphics graphics = Graphics.FromHwnd(Handle))
				{
					PaintControlBorder(graphics);
					if (!Enabled)
						PaintDropDownDisabled(graphics);
					else if (DroppedDown)
						PaintDropDownPushed(graphics);
					else if (mouseOver)
						PaintDropDownHot(graphics);
					else
						PaintDropDown(graphics);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			PaintItems(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}
	}
}
