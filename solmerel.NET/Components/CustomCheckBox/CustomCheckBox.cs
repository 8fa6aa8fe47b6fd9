using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.CustomCheckBox
{
	/// <summary>
	/// A check box that paints its own XP style glyph, from the apperance bitmaps where given,
	/// when FlatStyle is set to System.
	/// </summary>
	[ToolboxBitmap(typeof(CheckBox))]
	[DesignerCategory("Code")]
	public class CustomCheckBox : CheckBox
	{
		/// <summary>
		/// Enum used to store various states of the control
		/// </summary>
		public enum States
		{
			Normal,
			MouseOver,
			Pushed
		}

		private const int boxSize = 13;
		private FlatStyle _FlatStyle = FlatStyle.System;
		private bool isMouseOver = false;
		protected States state = States.Normal;
		protected CustomCheckBoxApperance apperance;

		/// <summary>
		/// Specifies the Style of the CustomCheckBox; System is kept here and the base paints
		/// Standard under the custom glyph.
		/// </summary>
		[DefaultValue(typeof(FlatStyle), "System")]
		public new FlatStyle FlatStyle
		{
			get { return _FlatStyle; }
			set
			{
				_FlatStyle = value;
				base.FlatStyle = value == FlatStyle.System ? FlatStyle.Standard : value;
			}
		}

		[DefaultValue(typeof(Color), "Transparent")]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		public CustomCheckBox()
		{
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
				| ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			base.FlatStyle = FlatStyle.Standard;
			BackColor = Color.Transparent;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_FlatStyle == FlatStyle.System)
			{
				DrawingHelper.DrawCheckBox(e.Graphics, GetCustomCheckBoxRectangle(), state, CheckState, Enabled,
					(Parent != null ? Parent.BackColor : BackColor), apperance);
			}
		}

		private void setState(States newState)
		{
			state = newState;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			isMouseOver = true;
			setState(States.MouseOver);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			isMouseOver = false;
			setState(States.Normal);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// only the left button pushes the box
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				setState(States.Pushed);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				setState(isMouseOver ? States.MouseOver : States.Normal);
		}

		/// <summary>
		/// The 13 px glyph square placed by CheckAlign: left 0, centre (Width-13)/2-1, right
		/// Width-15; top 2, middle (Height-13)/2-1, bottom Height-15.
		/// </summary>
		protected Rectangle GetCustomCheckBoxRectangle()
		{
			int x = 0;
			int y = 2;
			string align = CheckAlign.ToString();

			if (align.EndsWith("Center"))
				x = (Width - boxSize) / 2 - 1;
			else if (align.EndsWith("Right"))
				x = Width - boxSize - 2;

			if (align.StartsWith("Middle"))
				y = (Height - boxSize) / 2 - 1;
			else if (align.StartsWith("Bottom"))
				y = Height - boxSize - 2;

			return new Rectangle(x, y, boxSize, boxSize);
		}
	}
}
