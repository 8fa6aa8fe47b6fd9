using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components
{
	/// <summary>
	/// A ListView that hosts controls in the cells of its Details view; each embedded control is
	/// kept on the bounds of its cell (column, row) whenever the view changes.
	/// </summary>
	[DesignerCategory("Code"), ToolboxBitmap(typeof(ListView))]
	public class ListViewEx : ListView
	{
		private struct EmbeddedControl
		{
			public Control Control;
			public int Column;
			public int Row;
			public DockStyle Dock;
		}

		private ArrayList embeddedControls = new ArrayList();

		/// <summary>
		/// Places a control in a cell. DockStyle.Fill takes the whole cell, Left/Right/Top/Bottom
		/// keep its width or height at that edge, None keeps its size at the cell's top-left.
		/// </summary>
		public void AddEmbeddedControl(Control c, int col, int row, DockStyle dock)
		{
			if (c == null)
				throw new ArgumentNullException("c");
			if (row >= Items.Count || col >= Columns.Count)
				throw new ArgumentOutOfRangeException();

			EmbeddedControl ec;
			ec.Control = c;
			ec.Column = col;
			ec.Row = row;
			ec.Dock = dock;
			embeddedControls.Add(ec);

			c.Click += new EventHandler(embeddedControl_Click);
			Controls.Add(c);
			layoutEmbeddedControls();
		}

		/// <summary>
		/// Removes and disposes every embedded control.
		/// </summary>
		public void RemoveEmbeddedControls()
		{
			foreach (EmbeddedControl ec in embeddedControls)
			{
				ec.Control.Click -= new EventHandler(embeddedControl_Click);
				Controls.Remove(ec.Control);
				ec.Control.Dispose();
			}
			embeddedControls.Clear();
		}

		/// <summary>
		/// Gets the control embedded in a cell, or null.
		/// </summary>
		public Control GetEmbeddedControl(int col, int row)
		{
			foreach (EmbeddedControl ec in embeddedControls)
			{
				if (ec.Row == row && ec.Column == col)
					return ec.Control;
			}
			return null;
		}

		/// <summary>
		/// The left edge of a column is the sum of the widths of the columns before it in display order.
		/// </summary>
		private Rectangle getCellBounds(int col, int row)
		{
			Rectangle item = Items[row].GetBounds(ItemBoundsPortion.Entire);
			int left = item.Left;
			foreach (ColumnHeader header in Columns)
			{
				if (header.DisplayIndex < Columns[col].DisplayIndex)
					left += header.Width;
			}
			return new Rectangle(left, item.Top, Columns[col].Width, item.Height);
		}

		private void layoutEmbeddedControls()
		{
			if (View != View.Details)
				return;

			foreach (EmbeddedControl ec in embeddedControls)
			{
				if (ec.Row >= Items.Count || ec.Column >= Columns.Count)
				{
					ec.Control.Visible = false;
					continue;
				}
				Rectangle cell = getCellBounds(ec.Column, ec.Row);
				Rectangle bounds = new Rectangle(cell.Location, ec.Control.Size);
				switch (ec.Dock)
				{
					case DockStyle.Fill:
						bounds = cell;
						break;
					case DockStyle.Top:
						bounds.Width = cell.Width;
						break;
					case DockStyle.Bottom:
						bounds = new Rectangle(cell.Left, cell.Bottom - bounds.Height, cell.Width, bounds.Height);
						break;
					case DockStyle.Left:
						bounds.Height = cell.Height;
						break;
					case DockStyle.Right:
						bounds = new Rectangle(cell.Right - bounds.Width, cell.Top, bounds.Width, cell.Height);
						break;
				}
				// A cell scrolled under the header is hidden. A control that has not moved is left alone: the
				// repaint that placing it causes would lay out and repaint again without end.
				if (ec.Control.Location == bounds.Location && ec.Control.Visible == (cell.Top >= 0 && cell.Bottom <= ClientSize.Height))
					continue;
				ec.Control.Bounds = bounds;
				ec.Control.Visible = cell.Top >= 0 && cell.Bottom <= ClientSize.Height;
				ec.Control.BringToFront();
			}
		}

		/// <summary>
		/// A click on an embedded control selects its row.
		/// </summary>
		private void embeddedControl_Click(object sender, EventArgs e)
		{
			foreach (EmbeddedControl ec in embeddedControls)
			{
				if (ec.Control == sender && ec.Row < Items.Count)
				{
					SelectedItems.Clear();
					Items[ec.Row].Selected = true;
				}
			}
		}

		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			layoutEmbeddedControls();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			layoutEmbeddedControls();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			layoutEmbeddedControls();
			base.OnPaint(e);
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// WM_PAINT, WM_VSCROLL, WM_HSCROLL and WM_MOUSEWHEEL move the items.
			if (m.Msg == 0x000F || m.Msg == 0x0115 || m.Msg == 0x0114 || m.Msg == 0x020A)
				layoutEmbeddedControls();
		}
	}
}
