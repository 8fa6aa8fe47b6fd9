/*
 * A clickable number label that works as one of several sibling Number controls under the same
 * parent, where selecting one clears the others. While it is unselected, mouse enter, move and
 * leave switch it between a normal look and a hover look, and a left-button release selects it.
 * Every state change goes through OnSelectedStateChanged. That method resizes the label from the
 * larger of its two fonts, then applies the colours, border and font for the current state.
 * Setting IsSelected from false to true calls OnSelectChanged, which deselects the siblings and
 * raises Selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace solmerel.NET.Components.NumberSelector
{
    [DesignerCategory("Code")]
    public class Number : Label
    {
        /// <summary>
        /// Raised only when this number goes from unselected to selected, and only after its
        /// sibling numbers have been deselected.
        /// </summary>
        internal event NumberSelectedEventHandler Selected;
        internal delegate void NumberSelectedEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Visual state read by OnSelectedStateChanged. It is kept apart from isSelected because
        /// hovering changes the look without changing the selection.
        /// </summary>
        private enum NumberState
        {
            Normal,
            MouseOver,
            Selected
        }

        private NumberState state;
        private readonly byte value;
        private bool isSelected;
        
        /// <summary>
        /// All four colours start as Color.Empty and stay so until their properties are set.
        /// </summary>
        private Color highlightForeGroundColor;
        private Color highlightBackGroundColor;
        private Color selectedForeGroundColor;
        private Color selectedBackGroundColor;
        /// <summary>
        /// Font for the Normal and MouseOver states; selectedFont is used only in the Selected
        /// state.
        /// </summary>
        private Font font;
        private Font selectedFont;

        public byte Value
        {
            get { return value; }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool IsSelected
        {
            get { return isSelected; }
            // Both state and isSelected are updated before OnSelectedStateChanged, so
            // setControlSize measures with the new selection. OnSelectChanged runs only on a
            // false-to-true change, so setting true again or setting false raises nothing.
            set
            {
                state = value ? NumberState.Selected : NumberState.Normal;
                bool tempVal = isSelected;
                isSelected = value;
                OnSelectedStateChanged();
                if (! tempVal && value)
                {
                    OnSelectChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        public Color HighlightForeGroundColor
        {
            get { return highlightForeGroundColor; }
            set { highlightForeGroundColor = value; }
        }

        [Browsable(false)]
        public Color HighlightBackGroundColor
        {
            get { return highlightBackGroundColor; }
            set { highlightBackGroundColor = value; }
        }

        [Browsable(false)]
        public Color SelectedForeGroundColor
        {
            get { return selectedForeGroundColor; }
            // Besides storing the colour, applies it at once as ForeColor. In the Normal state
            // OnSelectedStateChanged also uses this colour.
            set
            {
                selectedForeGroundColor = value;
                this.ForeColor = selectedForeGroundColor;
            }
        }

        [Browsable(false)]
        public Color SelectedBackGroundColor
        {
            get { return selectedBackGroundColor; }
            set
            {
                selectedBackGroundColor = value;
                this.BackColor = selectedBackGroundColor;
            }
        }

        [Browsable(false)]
        public Font SelectedFont
        {
            get { return this.selectedFont; }
            set { this.selectedFont = value; }
        }

        /// <summary>
        /// SetFont runs before selectedFont and Text are assigned, so its own sizing call does
        /// nothing. The setControlSize call at the end, after Text is set, gives the real size.
        /// </summary>
        public Number(byte Number, Font font, Font selectedFont)
        {
            this.state = NumberState.Normal;
            this.value = Number;
            this.isSelected = false;
            this.highlightForeGroundColor = Color.Empty;
            this.highlightBackGroundColor = Color.Empty;
            this.selectedForeGroundColor = Color.Empty;
            this.selectedBackGroundColor = Color.Empty;
            this.SetFont(font);
            this.selectedFont = selectedFont;

            this.TextAlign = ContentAlignment.MiddleCenter;
            this.Text = Number.ToString();
            this.MouseUp += new MouseEventHandler(Number_MouseUp);

            setControlSize();
        }

        public void SetFont(Font font)
        {
            this.font = font;
            this.Font = font;
            setControlSize();
        }

        public void SetSelectedFont(Font font)
        {
            this.selectedFont = font;
            setControlSize();
        }

        /// <summary>
        /// Measures the text in whichever font is larger, so the label keeps one size whether or
        /// not the selected font is shown. For example, text measuring 20x15 becomes 26x15 when
        /// selected and 25x14 otherwise. Nothing happens until a selected font exists.
        /// </summary>
        private void setControlSize()
        {
            if (selectedFont != null)
            {
                using (Graphics grfx = this.CreateGraphics())
                {
                    Size size = grfx.MeasureString(this.Text,
                        (selectedFont.Size > this.Font.Size) ?
                            selectedFont : this.Font).ToSize();
                    size.Width += 6;
                    if (! this.IsSelected)
                    {
                        size.Width -= 1;
                        size.Height -= 1;
                    }
                    this.Size = size;
                }
            }
        }

        /// <summary>
        /// Siblings are cleared before Selected is raised, so a handler sees only this number
        /// selected. Setting a sibling's IsSelected to false cannot re-enter this method, and
        /// controls that are not Number are left alone.
        /// </summary>
        public virtual void OnSelectChanged(EventArgs e)
        {
            // Only the Number siblings are deselected; a Number without a parent has none.
            if (this.Parent != null)
            foreach (Control control in this.Parent.Controls)
            {
                if (control != this && control is Number)
                {
                    Number num = (Number)control;
                    num.IsSelected = false;
                }
            }

            if (Selected != null)
            {
                Selected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only a left-button release selects. The release point, in this control's coordinates, is
        /// looked up among the parent's children, and selection happens only if a Number is found
        /// there.
        /// </summary>
        private void Number_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control control = this.Parent.GetChildAtPoint(new Point(e.X, e.Y));
                if (control is Number)
                {
                    this.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Hover styling applies only while unselected, so a selected number keeps its selected
        /// look under the mouse.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.isSelected == false)
            {
                this.state = NumberState.MouseOver;
                OnSelectedStateChanged();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.isSelected == false)
            {
                // A point outside the client rectangle returns the look to Normal, and a point
                // inside sets MouseOver. The style is reapplied on every move.
                if (!this.ClientRectangle.Contains(e.X, e.Y))
                {
                    this.state = NumberState.Normal;
                }
                else
                {
                    this.state = NumberState.MouseOver;
                }
                OnSelectedStateChanged();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.isSelected == false)
            {
                this.state = NumberState.Normal;
                OnSelectedStateChanged();
            }
        }

        protected virtual void OnSelectedStateChanged()
        {
            setControlSize();

            // Normal uses the selected colours and removes the border. MouseOver and Selected both
            // use the highlight colours. MouseOver leaves the border as it was, and only Selected
            // sets the 3D border and the selected font.
            switch (this.state)
            {
                case NumberState.Normal:
                    this.BorderStyle = BorderStyle.None;
                    this.ForeColor = this.selectedForeGroundColor;
                    this.BackColor = this.selectedBackGroundColor;
                    this.Font = this.font;
                    break;

                case NumberState.MouseOver:
                    this.ForeColor = this.highlightForeGroundColor;
                    this.BackColor = this.highlightBackGroundColor;
                    this.Font = this.font;
                    break;

                case NumberState.Selected:
                    this.BorderStyle = BorderStyle.Fixed3D;
                    this.ForeColor = this.highlightForeGroundColor;
                    this.BackColor = this.highlightBackGroundColor;
                    this.Font = this.selectedFont;
                    break;
            }
        }
    }
}
