using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace solmerel.NET.Components.FlatTabControl
{
	/// <summary>
	/// A tab control whose tabs are owner drawn: a vertical gradient under the tab image, with a
	/// border; the selected tab in its own colours.
	/// </summary>
	[DesignerCategory("Code"), ToolboxBitmap(typeof(TabControl))]
	public class FlatTabControl : TabControl
	{
		protected Image tabImage;
		protected Image tabPaneImage;
		protected Image tabPaneLeftImage;
		protected Image tabPaneRightImage;
		protected Image tabSelectedImage;

		protected Color tabControlForeColor = SystemColors.ControlText;
		protected Color tabInactiveForeColor = SystemColors.GrayText;
		protected Color tabControlBackColor = SystemColors.Control;
		protected Color tabBorderColor = SystemColors.ControlDark;
		protected Color tabColorStart = SystemColors.ControlLightLight;
		protected Color tabColorEnd = SystemColors.Control;
		protected Color tabSelectedBorderColor = SystemColors.ControlDarkDark;
		protected Color tabSelectedColorStart = SystemColors.ControlLightLight;
		protected Color tabSelectedColorEnd = SystemColors.ControlLight;

		public FlatTabControl()
		{
			// Makes OnDrawItem run for each tab; without it the system draws the tabs.
			DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// Draws one tab: image or gradient, border, then the caption centred.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Tabs can be drawn while pages are being removed, so an out-of-range index is
			// skipped.
			if (e.Index < 0 || e.Index >= TabPages.Count)
				return;

			bool selected = e.Index == SelectedIndex;
			Rectangle rect = GetTabRect(e.Index);
			Image image = selected ? tabSelectedImage : tabImage;

			using (Brush back = new SolidBrush(tabControlBackColor))
				e.Graphics.FillRectangle(back, rect);

			// LinearGradientBrush throws on an empty rectangle.
			if (rect.Width > 0 && rect.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(rect,
					selected ? tabSelectedColorStart : tabColorStart,
					selected ? tabSelectedColorEnd : tabColorEnd, LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(brush, rect);
			}
			// Stretched over the gradient to fill the whole tab rectangle.
			if (image != null)
				e.Graphics.DrawImage(image, rect);

			using (Pen pen = new Pen(selected ? tabSelectedBorderColor : tabBorderColor))
				e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				using (Brush text = new SolidBrush(selected ? tabControlForeColor : tabInactiveForeColor))
					e.Graphics.DrawString(TabPages[e.Index].Text, Font, text, rect, format);
			}
			// Raises DrawItem after this drawing, so handlers paint on top of it.
			base.OnDrawItem(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Repaints every tab so the previously selected tab loses its selected colours.
			Invalidate();
			base.OnSelectedIndexChanged(e);
		}
	}
}
