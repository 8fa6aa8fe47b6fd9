/*
 * Shows a row of selectable number controls, one per value from RangeStart to RangeEnd, and
 * reports picks through SelectedNumberChanged. Changing the range, Font or SelectedFont calls
 * OnRangeChanged, which disposes the existing children and builds new ones, carrying the previous
 * selection across when its value is still in range. The colour setters push their value into
 * every current child and keep it in a field, so children built later get it too. Each child's
 * Selected event is routed through number_Selected, which wraps the child's Value in
 * SelectedNumberChangedEventArgs.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace solmerel.NET.Components.NumberSelector
{
	[DefaultEvent("SelectedNumberChanged")]
	public class NumberSelector : Control
	{
		[Category("Numbers")]
		[DefaultValue((byte)0)]
		public byte RangeStart
		{
			get { return rangeStart;  }
			set
			{
				// Keeps rangeStart <= rangeEnd. Both start at 0, so RangeEnd must be raised before
				// RangeStart; for example, setting 1..5 needs RangeEnd = 5 first.
				if (value > rangeEnd) {
					throw new ArgumentException(
						"RangeStart can not be greather than RangeEnd!");
				}

				// Only a real change rebuilds the children, so assigning the current value does
				// nothing.
				if (value != rangeStart) {
					rangeStart = value;
					OnRangeChanged();
				}
			}
		}

		[DefaultValue((byte)0)]
		[Category("Numbers")]
		public byte RangeEnd
		{
			get { return rangeEnd; }
			set
			{
				if (value < rangeStart) {
					throw new ArgumentException(
						"RangeEnd can not be smaller than RangeStart!");
				}

				if (value != rangeEnd) {
					rangeEnd = value;
					OnRangeChanged();
				}
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public int SelectedNumber
		{
			get
			{
				// Returns the Value of the first child whose IsSelected is set, or -1 when none is
				// selected or when no children exist.
				foreach(Number number in Controls) {
					if (number.IsSelected) {
						return number.Value;
					}
				}

				return -1;
			}
			set
			{
				// A value that matches a child selects that child. A value of -1 clears the first
				// selected child met before any match. Any other value outside the range changes
				// nothing.
				if (SelectedNumber != value) {
					foreach(Number number in Controls) {
						if (number.Value == value) {
							number.IsSelected = true;
							break;
						}

						if (value == -1 && number.IsSelected) {
							number.IsSelected = false;
							break;
						}
					}
				}
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public ToolTip ToolTip
		{
			get { return toolTip; }
		}

		[Category("Numbers")]
		[Browsable(true)]
		public override Font Font
		{
			get { return base.Font;  }
			set
			{
				base.Font = value;

				foreach(Number number in Controls) {
					number.SetFont(value);
				}

				// Replaces the children with new ones built from the new font and aligns them
				// again.
				OnRangeChanged();
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public Font SelectedFont
		{
			get { return selectedFont; }
			set
			{
				selectedFont = value;

				foreach(Number number in Controls) {
					number.SetSelectedFont(value);
				}

				OnRangeChanged();
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public Color HighlightForeGroundColor
		{
			get { return highlightForeGroundColor; }
			set
			{
				highlightForeGroundColor = value;
				foreach(Number number in Controls) {
					number.HighlightForeGroundColor = value;
				}
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public Color HighlightBackGroundColor
		{
			get { return highlightBackGroundColor; }
			set
			{
				highlightBackGroundColor = value;
				foreach(Number number in Controls) {
					number.HighlightBackGroundColor = value;
				}
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public Color SelectedForeGroundColor
		{
			get { return selectedForeGroundColor; }
			set
			{
				selectedForeGroundColor = value;
				foreach(Number number in Controls) {
					number.SelectedForeGroundColor = value;
				}
			}
		}

		[Category("Numbers")]
		[Browsable(true)]
		public Color SelectedBackGroundColor
		{
			get { return selectedBackGroundColor; }
			set
			{
				selectedBackGroundColor = value;
				foreach(Number number in Controls) {
					number.SelectedBackGroundColor = value;
				}
			}
		}

		public NumberSelector()
		{
			InitializeComponent();

			// A 0..0 range means no children until a range is set, because OnRangeChanged builds
			// them only when either bound is above zero.
			rangeStart = 0;
			rangeEnd = 0;
			// Color.Empty is the starting value handed to every child for all four colours.
			highlightForeGroundColor = Color.Empty;
			highlightBackGroundColor = Color.Empty;
			selectedForeGroundColor = Color.Empty;
			selectedBackGroundColor = Color.Empty;

			base.Font = new Font("Tahoma", 9.75f);
			selectedFont = new Font("Tahoma", 12.75f, FontStyle.Bold);
		}

		/// <summary>
		/// The ToolTip is created inside components, and AutomaticDelay of 100 ms sets how quickly
		/// it shows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			toolTip.AutomaticDelay = 100;
		}

		protected virtual void OnRangeChanged()
		{
			SuspendLayout();

			// This is read before the clear, because SelectedNumber scans the children that are
			// about to be removed.
			int lastNumber = SelectedNumber;
			if (Controls.Count > 0) {
				// Copies the children to an array first, so they can be disposed after
				// Controls.Clear without iterating a collection that is changing.
				Control[] con = new Control[Controls.Count];
				Controls.CopyTo(con, 0);
				Controls.Clear();

				foreach(Control number in con) {
					number.Dispose();
				}
			}

			if (rangeStart > 0 || rangeEnd > 0) {
				// Yields rangeEnd - rangeStart + 1 children; for example, 3..7 gives five. The
				// counter is an int, so a rangeEnd of 255 ends the loop instead of wrapping to 0.
				for(int rangeCounter=rangeStart; rangeCounter<=rangeEnd; rangeCounter++) {
					Number number = new Number((byte)rangeCounter, Font, selectedFont);
					number.HighlightForeGroundColor = highlightForeGroundColor;
					number.HighlightBackGroundColor = highlightBackGroundColor;
					number.SelectedForeGroundColor = selectedForeGroundColor;
					number.SelectedBackGroundColor = selectedBackGroundColor;
					Controls.Add(number);

					// lastNumber is -1 when nothing was selected, and that never equals a counter,
					// so no child starts selected.
					if (rangeCounter == lastNumber) {
						number.IsSelected = true;
					}

					number.Selected +=new Number.NumberSelectedEventHandler(number_Selected);
				}

				alignPictures();
			}

			ResumeLayout();
		}	
	
		/// <summary>
		/// Lays children out left to right in Controls order with a 3-pixel gap; for example, two
		/// children 20 wide land at x 0 and x 23.
		/// </summary>
		private void alignPictures()
		{
			int width = 0;
			foreach(Number number in Controls) {
				number.Location = new Point(width, 0);
				width += number.Size.Width + 3;
			}
		}

		#region SelectedNumberChanged

		public event SelectedNumberChangedEventHandler SelectedNumberChanged;
		private void number_Selected(object sender, EventArgs e)
		{
			// The sender passed on is the clicked child, not this control.
			if (SelectedNumberChanged != null) {
				SelectedNumberChanged(sender, new SelectedNumberChangedEventArgs(
					((Number) sender).Value));
			}
		}

		public delegate void SelectedNumberChangedEventHandler(object sender, SelectedNumberChangedEventArgs e);

		public class SelectedNumberChangedEventArgs : System.EventArgs
		{
			private readonly byte selectedNumber;
			public byte SelectedNumber
			{
				get { return selectedNumber;  }
			}

			public SelectedNumberChangedEventArgs(byte selectedNumber)
			{
				this.selectedNumber = selectedNumber;
			}
		}
		#endregion

		#region Fields 
		public void SetToolTip(byte number, string contend)
		{
			if (number < rangeStart && number > rangeEnd) {
				throw new ArgumentException("Number does not exist!", 
					"number");
			}

			// Attaches the text to the child whose Value equals number. A number with no child
			// leaves every tooltip unchanged.
			foreach(Number buttonNumber in Controls) {
				if (buttonNumber.Value == number) {
					toolTip.SetToolTip(buttonNumber, contend);
					break;
				}
			}
		}
		#endregion

		#region Variables
		/// <summary>
		/// These are the inclusive bounds of the values shown.
		/// </summary>
		private byte rangeStart;
		private byte rangeEnd;
		private Color highlightForeGroundColor;
		private Color highlightBackGroundColor;
		private Color selectedForeGroundColor;
		private Color selectedBackGroundColor;
		/// <summary>
		/// This is the font for the selected state, given to each child when it is built.
		/// </summary>
		private Font selectedFont;
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		#endregion

	}
}
