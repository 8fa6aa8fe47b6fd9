/*
 * A flat-styled combo box that fills in painting hooks declared by FlatComboBoxBase: a one-pixel
 * border, a drop-down button at the right edge, and owner-drawn list items. For each button state,
 * it draws that state's bitmap from the appearance object when one is set. Otherwise it falls back
 * to a flat ControlPaint combo button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.FlatComboBox
{
    [DesignerCategory("Code"), ToolboxBitmap(typeof(ComboBox))]
    public class FlatComboBox:FlatComboBoxBase
    {

        private Brush brush;
        protected FlatComboBoxApperance apperance;
        /// <summary>
        /// Recomputed on every access from the current size, so a resize moves the button without
        /// extra bookkeeping; e.g. Width 120 with a button width of 16 gives a rectangle at x=104
        /// covering the full height.
        /// </summary>
        private Rectangle currentDropDownRectangle
        {
            get
            {
                return new Rectangle(this.Width - FlatComboBoxBase.DropDownButtonWidth, 0, FlatComboBoxBase.DropDownButtonWidth, this.Height);
            }
        }
        public FlatComboBox() : base()
        {
        }

        protected override void PaintControlBorder(Graphics graphics)
        {
            Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
            // The border is grey when the control is disabled or is neither focused nor hovered,
            // and black otherwise.
            if (!this.Enabled || (!this.Focused && !base.MouseOver))
            {
                ControlPaint.DrawBorder(graphics, rectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            else
            {
                ControlPaint.DrawBorder(graphics, rectangle, Color.Black, ButtonBorderStyle.Solid);
            }
            
        }


        protected override void PaintDropDown(Graphics graphics)
        {
            // The condition reduces to a missing appearance or a missing normal bitmap; either one
            // falls back to the stock button.
            if (apperance == null || (apperance != null && apperance.NormalBitmap == null))
            {
                ControlPaint.DrawComboButton(
                                        graphics,
                                        currentDropDownRectangle,
                                        ButtonState.Flat);
            }
            else
            {
                graphics.DrawImage(apperance.NormalBitmap, currentDropDownRectangle);
            }
                        
        }
        protected override void PaintDropDownHot(Graphics graphics)
        {

            if (apperance == null || (apperance != null && apperance.HoverBitmap == null))
            {
                ControlPaint.DrawComboButton(
                                            graphics,
                                            currentDropDownRectangle,
                                            ButtonState.Flat);
            }
            else
            {
                graphics.DrawImage(apperance.HoverBitmap, currentDropDownRectangle);
            }
            

        }
        protected override void PaintDropDownPushed(Graphics graphics)
        {
            if (apperance == null || (apperance != null && apperance.PressedBitmap == null))
            {
            ControlPaint.DrawComboButton(
                                        graphics,
                                        currentDropDownRectangle,
                                        ButtonState.Flat);
            }
            else
            {
                graphics.DrawImage(apperance.PressedBitmap, currentDropDownRectangle);
            }
            
        }
        /// <summary>
        /// The disabled state has no bitmap of its own, so it reuses the normal bitmap and greys it
        /// out.
        /// </summary>
        protected override void PaintDropDownDisabled(Graphics graphics)
        {
            if (apperance == null || (apperance != null && apperance.NormalBitmap == null))
            {
            ControlPaint.DrawComboButton(
                graphics,
                currentDropDownRectangle,
                ButtonState.Inactive);
            }
            else
            {
                // The parent's back colour is used as the background so the greyed image blends
                // with its surroundings; the control's own colour is used when it has no parent.
                ControlPaint.DrawImageDisabled(
                    
                    graphics,
                    apperance.NormalBitmap,                    
                    currentDropDownRectangle,
                    (this.Parent !=null ? this.Parent.BackColor : this.BackColor),
                    false,
                    false
                    
                    );
            }

        }

        protected override void PaintItems(DrawItemEventArgs e)
        {

            // Index -1 is passed when there is no item to draw, and indexes past the item count
            // are also skipped, so Items is never indexed out of range.
            if (e.Index == -1 || e.Index >= this.Items.Count)
            {
                return;
            }

            e.DrawBackground();

            if ((e.State & DrawItemState.Focus) > 0)
            {
                e.DrawFocusRectangle();
            }
            
            try
            {

            // A new brush is made per item from the state's fore colour, so selected items get the
            // highlight text colour; the finally block disposes it even if DrawString throws.
            brush = new SolidBrush(e.ForeColor);

                (e.Graphics).DrawString(this.Items[e.Index].ToString(), e.Font, brush, e.Bounds);
                }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
                brush = null;                
            }

            
        }
    }
}
