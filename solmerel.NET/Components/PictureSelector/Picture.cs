#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace solmerel.NET.Components.PictureSelector
{
    [DesignerCategory("Code")]
    public class Picture : PictureBox
    {
        /// <summary>
        /// Raised only when a picture becomes selected, not when it is deselected.
        /// </summary>
        internal delegate void PictureSelectedEventHandler(object sender, EventArgs e);

        private enum PictureState
        {
            Normal,
            MouseOver,
            Selected
        }

        private bool selectable;
        private PictureState state;
        private Rectangle borderRectangle;
        private bool isSelected;
        private int highlightBorderWith;
        private Color highlightColor;
        private Color selectedColor;

        internal event PictureSelectedEventHandler Selected;

        #region Properties

        /// <summary>Gets or sets a value indicating whether this picture can be selected by the user at runtime.</summary>
        /// <value>A Boolean value that determines if this picture can be selected. The default is true.</value>
        [Category("Behavior"), Browsable(true), DefaultValue(true)]
        public bool Selectable
        {
            get { return selectable; }

            set
            {
                if (value)
                {
                    // Subscribes on each true assignment, so assigning true twice makes the
                    // handlers run twice.
                    MouseDown += new MouseEventHandler(Picture_MouseDown);
                    MouseUp += new MouseEventHandler(Picture_MouseUp);
                }
                else
                {
                    // Removing with a new delegate works, because delegates to the same method on
                    // the same instance compare equal.
                    MouseDown -= new MouseEventHandler(Picture_MouseDown);
                    MouseUp -= new MouseEventHandler(Picture_MouseUp); ;
                }

                selectable = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether this picture is selected.</summary>
        /// <value>A Boolean value indicating whether this picture is selected. The default is false.</value>
        /// <exception cref="System.InvalidOperationException">Select is called when the Picture is not selectable. </exception>
        [Category("Behavior"), Browsable(true), DefaultValue(false)]
        public bool IsSelected
        {
            get { return isSelected; }

            set
            {
                // Setting IsSelected on a non-selectable picture throws, even when the value is
                // false.
                if (selectable)
                {
                    if (value) { state = PictureState.Selected; }
                    else { state = PictureState.Normal; }

                    bool oldState = isSelected;
                    isSelected = value;

                    // Only a change from unselected to selected notifies the others; selecting
                    // twice raises nothing.
                    if (oldState != true && value == true) { OnSelectChanged(EventArgs.Empty); }

                    Invalidate();
                }
                else { throw new InvalidOperationException("Picture is not selectable!"); }
            }
        }

        /// <summary>Gets or sets the with of the border that is being drawn when the picture is selected or has the mouse over it.</summary>
        /// <value>An integer indicating the highlighting border with in pixels.</value>
        [Browsable(false)]
        public int HighlightBorderWith
        {
            get { return highlightBorderWith; }

            set
            {
                highlightBorderWith = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the color of the highlighting that is drawn when user has the mouse over the picture.</summary>
        /// <value>The color of the highlight border. The default is Color.Empty.</value>
        [Browsable(false)]
        public Color HighlightColor
        {
            get { return highlightColor; }

            set
            {
                highlightColor = value;
                Invalidate();
            }
        }
        
        /// <summary>Gets or sets the color of the border that is drawn when the picture is selected.</summary>
        /// <value>The color of the border when a picture is selected. The default is Color.Empty.</value>
        [Browsable(false)]
        public Color SelectedColor
        {
            get { return selectedColor; }

            set
            {
                selectedColor = value;
                Invalidate();
            }
        }

         #endregion

        #region Constructors and Methods

        public Picture()
        {
            init();

            // Set after init, so the 20x20 default size follows the AutoSize mode.
            Size = new Size(20, 20);
        }

        private void init()
        {
            SizeMode = PictureBoxSizeMode.AutoSize;

            // add event handlers
            Selectable = true;

            // init values
            isSelected = false;

            state = PictureState.Normal;

            highlightColor = Color.Empty;
            selectedColor = Color.Empty;
        }

        public virtual void OnSelectChanged(EventArgs e)
        {
            // Only Picture controls in the parent are deselected; other controls are skipped.
            if (Parent != null)
                foreach (Control control in Parent.Controls)
                {
                    Picture picture = control as Picture;
                    if (picture != null && picture.Selectable)
                        if (picture != this)
                            picture.IsSelected = false;
                }
                
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }

        #region Event Overrides
        
        private void Picture_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects at once on mouse down.
            if (e.Button == MouseButtons.Right)
                IsSelected = true;
        }

        private void Picture_MouseUp(object sender, MouseEventArgs e)
        {
            // A left click selects only if the release point is still on a Picture in the parent.
            if (e.Button == MouseButtons.Left)
                if (Parent.GetChildAtPoint(new Point(Left + e.X, Top + e.Y)) is Picture)
                    IsSelected = true;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // A selected picture keeps its selection look while the mouse moves over it.
            if (selectable && !isSelected)
            {
                state = PictureState.MouseOver;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (selectable && !isSelected)
            {
                state = PictureState.Normal;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // The rectangle is inset one pixel and cut by three, so the pen line stays inside the
            // control.
            borderRectangle = new Rectangle(DisplayRectangle.X + 1, DisplayRectangle.Y + 1,
                                                 DisplayRectangle.Width - 3, DisplayRectangle.Height - 3);
            switch (state)
            {
                case PictureState.Normal:
                    // Normal state has no border line.
                    BorderStyle = BorderStyle.None;
                    break;

                case PictureState.MouseOver:
                    using (Pen pen = new Pen(highlightColor))
                    {
                        pen.Width = highlightBorderWith;
                        pe.Graphics.DrawRectangle(pen, borderRectangle);
                    }
                    break;

                case PictureState.Selected:
                    // A selected picture gets both the 3D border and a line in selectedColor.
                    BorderStyle = BorderStyle.Fixed3D;

                    using (Pen pen = new Pen(selectedColor))
                    {
                        pen.Width = highlightBorderWith;
                        pe.Graphics.DrawRectangle(pen, borderRectangle);
                    }
                    break;

            }
        }

        #endregion

        #endregion
    }
}
