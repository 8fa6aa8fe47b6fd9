using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.CustomRadioButton
{
	/// <summary>
	/// A radio button that paints its own XP style glyph
	/// when FlatStyle is set to System.
	/// </summary>
	[ToolboxBitmap(typeof(RadioButton))]
	[DesignerCategory("Code")]
  public class CustomRadioButton : RadioButton
	{
		/// <summary>
		/// Enum used to store various states of the control
		/// </summary>
		public enum States
		{
			/// <summary>
			/// When the mouse is not over the button
			/// </summary>
			Normal,
			/// <summary>
			/// When the mouse is over the button
			/// </summary>	
			MouseOver,
			/// <summary>
			/// When the button is pressed i.e Mouse down is set
			/// </summary>	
			Pushed
		}

		/// <summary>
		/// Specifies the Style of the CustomRadioButton
		/// </summary>
		[DefaultValue(typeof(FlatStyle), "System")]
		public new FlatStyle FlatStyle
		{
			// System is stored only here; the base control never receives FlatStyle.System.
			get { return  _FlatStyle; }
			set
			{
				// Setting the same value again does nothing, so the base style is left untouched.
				if (_FlatStyle.Equals(value))
				{
					return;
				}

				_FlatStyle = value;
				
				if (_FlatStyle.Equals(FlatStyle.System))                
                {
					// The base paints in Standard mode, and OnPaint then draws the custom glyph
					// over it whenever the stored style is System.
					base.FlatStyle =  FlatStyle.Standard;
				}
                else
				{
					base.FlatStyle = value;
				}

			}
		}


		/// <summary>
		/// Specifies the background color for the control. 
		/// </summary>
		[DefaultValue(typeof(Color), "Transparent")]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		private FlatStyle _FlatStyle = FlatStyle.System;
        protected States state = States.Normal;
        protected CustomRadioButtonApperance apperance;
        private bool isMouseOver = false;
		
		/// <summary>
		/// The default constructor
		/// </summary>
		public CustomRadioButton()
		{
			SetDefaultControlStyles();
			customInitialisation();
		}


		/// <summary>
		/// This method sets the default control styles for the CustomRadioButton
		/// </summary>
		private void SetDefaultControlStyles()
		{
			// SupportsTransparentBackColor must be set before customInitialisation assigns
			// Color.Transparent; otherwise that assignment throws ArgumentException.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
		
		/// <summary>
		/// This function does the special processing of properties which need 
		/// default values set
		/// </summary>
		private void customInitialisation()
		{
			SuspendLayout();
			// The field is written directly because the setter would return early on an unchanged
			// System value.
			this._FlatStyle = FlatStyle.System;
			this.BackColor = Color.Transparent;
			ResumeLayout(false);
		}
		
        /// <summary>
        /// This function overrides the onpaint function
        /// We are drawing our own painting engine to 
        /// represent the new buttons created
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The glyph is drawn after base painting so it covers the base glyph.
            if (_FlatStyle.Equals(FlatStyle.System))
            {
                DrawingHelper.DrawCustomRadioButton(e.Graphics, GetCustomRadioButtonRectangle(), state, Checked, Enabled, (Parent != null ? Parent.BackColor : this.BackColor), apperance);
            }
        }
        /// <summary>
        ///  Raises the <see cref="Control.MouseEnter"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isMouseOver = true;
            state = States.MouseOver;
            if (_FlatStyle.Equals(FlatStyle.System))
            {
                // This draws immediately instead of invalidating; the next full paint redraws the
                // same state from the state field.
                using (Graphics g = CreateGraphics())
                {
                    DrawingHelper.DrawCustomRadioButton(g, GetCustomRadioButtonRectangle(), state, Checked, Enabled,
                    (Parent != null ? Parent.BackColor : this.BackColor), apperance);
                }
            }
            
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isMouseOver = false;
            state = States.Normal;
            if (_FlatStyle.Equals(FlatStyle.System))
            {
                using (Graphics g = CreateGraphics())
                {
                    DrawingHelper.DrawCustomRadioButton(g, GetCustomRadioButtonRectangle(), state, Checked, Enabled,
                    (Parent != null ? Parent.BackColor : this.BackColor), apperance);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            
            // only the left button pushes the button
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            Rectangle rect = GetCustomRadioButtonRectangle();

            state = States.Pushed;
            using (Graphics g = CreateGraphics())
            {
                DrawingHelper.DrawCustomRadioButton(g, rect, state, Checked, Enabled,
                    (Parent != null ? Parent.BackColor : this.BackColor), apperance);
            }           
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a left-button release changes the state, but the glyph is redrawn for any
            // button.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // After release, the state returns to hover or normal depending on whether the
                // pointer is still over the control.
                if (isMouseOver)
                {
                    state = States.MouseOver;
                }
                else
                {
                    state = States.Normal;
                }
            }
            if (_FlatStyle.Equals(FlatStyle.System))
            {
                using (Graphics g = CreateGraphics())
                {
                    DrawingHelper.DrawCustomRadioButton(g, GetCustomRadioButtonRectangle(), state, Checked, Enabled,
                        (Parent != null ? Parent.BackColor : this.BackColor), apperance);
                }
            }
   
        }
        protected override void OnClick(EventArgs e)
        {
            // A click that ends a press leaves the hover state, so OnPaint does not keep showing
            // the pushed glyph.
            if (state == States.Pushed)
            {
                state = States.MouseOver;
            }
            base.OnClick(e);
        }
        #region CustomRadioButton Calculation

        protected Rectangle GetCustomRadioButtonRectangle()
        {
            // The glyph is a 13 px square. TopLeft and any alignment not handled below keep the
            // default position (0,2).
            int x = 0;
            int y = 2;
            int boxSize = 13;

            if (CheckAlign == ContentAlignment.BottomCenter)
            {
                // (Width - boxSize) / 2 is integer division. For example, Width 100 gives 87/2 =
                // 43, so x = 42.
                x = DrawingHelper.ToInt32((Width - boxSize) / 2) - 1;
                y = Height - boxSize - 2;
            }

            if (CheckAlign == ContentAlignment.BottomLeft)
            {
                y = Height - boxSize - 2;
            }

            if (CheckAlign == ContentAlignment.BottomRight)
            {
                // Right alignment leaves a 2 px margin: x = Width - 15.
                x = Width - boxSize - 2;
                y = Height - boxSize - 2;
            }

            if (CheckAlign == ContentAlignment.MiddleCenter)
            {
                x = DrawingHelper.ToInt32((Width - boxSize) / 2) - 1;
                // For example, Height 30 gives 17/2 = 8, so y = 7.
                y = DrawingHelper.ToInt32((Height - boxSize) / 2) - 1;
            }

            if (CheckAlign == ContentAlignment.MiddleLeft)
            {
                y = DrawingHelper.ToInt32((Height - boxSize) / 2) - 1;
            }

            if (CheckAlign == ContentAlignment.MiddleRight)
            {
                x = Width - boxSize - 2;
                y = DrawingHelper.ToInt32((Height - boxSize) / 2) - 1;
            }

            if (CheckAlign == ContentAlignment.TopCenter)
            {
                x = DrawingHelper.ToInt32((Width - boxSize) / 2) - 1;
            }

            if (CheckAlign == ContentAlignment.TopRight)
            {
                x = Width - boxSize - 2;
            }

            return new Rectangle(x, y, boxSize, boxSize);

        }

        #endregion  
    }
}
