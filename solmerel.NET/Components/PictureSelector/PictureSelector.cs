/*
 * Hosts Picture controls in a single horizontally scrolling row and reports which one becomes
 * selected. The constructor creates the PictureCollection with this control as owner and relays
 * its add and remove events to alignControls, which places every picture left to right.
 * OnControlAdded copies the selector's border width and colours onto each new Picture and hooks
 * its Selected event, which is re-raised as SelectedPictureChanged. The three style setters push a
 * new value onto every picture already in the collection, and the SuspendLayout flag lets
 * alignControls skip work during bulk changes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.PictureSelector
{
    [DesignerCategory("Code")]
    [DefaultEvent("SelectedPictureChanged")]
    public class PictureSelector : ScrollableControl
    {
        #region Events

        /// <summary>
        /// Backing delegate for SelectedPictureChanged; the explicit add and remove accessors only
        /// forward to it.
        /// </summary>
        event SelectedPictureChangedEventHandler selectedPictureChanged;
        public event SelectedPictureChangedEventHandler SelectedPictureChanged
        {
            add
            {
                selectedPictureChanged += value;
            }
            remove
            {
                selectedPictureChanged -= value;
            }
        }

        #endregion

        #region Fields

        private PictureCollection pictureCollection;
        private int highlightBorderWith;
        private Color highlightColor;
        private Color selectedColor;       
        #endregion

        #region Properties

        [Category("Pictures"),
         Editor(typeof(PictureCollectionEditor), typeof(UITypeEditor))]
        public PictureCollection PictureCollection
        {
            get
            {
                return pictureCollection;
            }
        }

        [Category("Pictures"),
         Browsable(true)]
        public Picture SelectedPicture
        {
            get
            {
                // Returns the first picture whose IsSelected is set, in collection order, or null
                // when none is.
                foreach (Picture p in pictureCollection)
                {
                    if (p.IsSelected)
                        return p;
                }

                return null;
            }
        }

        [DefaultValue(5),
         Category("Pictures"),
         Browsable(true)]
        public int HighlightBorderWith
        {
            get
            {
                return highlightBorderWith;
            }
            set
            {
                // The stored value reaches pictures added later through OnControlAdded; this loop
                // updates those already present.
                highlightBorderWith = value;

                foreach (Picture p in pictureCollection)
                {                    
                    p.HighlightBorderWith = value;
                }
            }
        }

        [Category("Pictures"),
         Browsable(true)]
        public Color HighlightColor
        {
            get
            {
                return highlightColor;
            }
            set
            {
                highlightColor = value;

                foreach (Picture p in pictureCollection)
                {                    
                    p.HighlightColor = value;
                }
            }
        }

        [Category("Pictures"),
         Browsable(true)]
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                selectedColor = value;

                foreach (Picture p in pictureCollection)
                {
                    p.SelectedColor = value;
                }
            }
        }

        #endregion

        public bool m_layoutSuspended = false;
        #region ctor
        
        public PictureSelector()
        {
            // Pictures sit in one row at y 0, so only horizontal scrolling is enabled.
            base.AutoScroll = true;
            this.HScroll = true;
            this.VScroll = false;

            this.pictureCollection = new PictureCollection(this);
            this.pictureCollection.PictureAdded += new PictureCollection.PictureAddedEventHandler(pictureCollection_PictureAdded);
            this.pictureCollection.PictureRemoved += new PictureCollection.PictureRemovedEventHandler(pictureCollection_PictureRemoved);

            // Set after the collection exists but while it is still empty, so nothing needs
            // propagating; pictures added later take these values in OnControlAdded.
            this.highlightBorderWith = 5;
            this.highlightColor = Color.Empty;
            this.selectedColor = Color.Empty;
        }

        private void pictureCollection_PictureAdded(object sender, EventArgs e)
        {
            alignControls();
        }

        private void pictureCollection_PictureRemoved(object sender, EventArgs e)
        {
            alignControls();
        }

        private void alignControls()
        {
            // While suspended, add and remove notifications leave positions as they are;
            // ResumeLayout realigns once afterwards.
            if(m_layoutSuspended)
                return;
            // Each control starts 10 px after the previous one's right edge: widths 100 and 80
            // give x positions 0 and 110, with a third at 200.
            int xLoc = 0;
            foreach (Control c in pictureCollection)
            {
                c.Location = new Point(xLoc, 0);

                xLoc += c.Size.Width + 10;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Children that are not Picture are accepted but get no styling and no Selected
            // handler.
            Picture picture = e.Control as Picture;

            if (picture != null)
            {
                picture.HighlightBorderWith = this.highlightBorderWith;
                picture.HighlightColor = this.highlightColor;
                picture.SelectedColor = this.selectedColor;
                
                picture.Selected += new Picture.PictureSelectedEventHandler(picture_Selected);
            }
        }

        private void picture_Selected(object sender, EventArgs e)
        {
            // The selector passes itself as sender and the picture that raised Selected in the
            // event args, so handlers read it from e.SelectedPicture.
            OnSelectedPictureChanged(this, new SelectedPictureChangedEventArgs((Picture)sender));
        }

        #endregion
        public class SelectedPictureChangedEventArgs : EventArgs
        {
            private readonly Picture selectedPicture;

            public Picture SelectedPicture
            {
                get
                {
                    return selectedPicture;
                }
            }

            public SelectedPictureChangedEventArgs(Picture selectedPicture)
            {
                this.selectedPicture = selectedPicture;
            }
        }

        public delegate void SelectedPictureChangedEventHandler(object sender, SelectedPictureChangedEventArgs e);

        /// <summary>
        /// Invokes handlers only when at least one is attached; sender is forwarded as given.
        /// </summary>
        public virtual void OnSelectedPictureChanged(object sender, SelectedPictureChangedEventArgs e)
        {
            if (selectedPictureChanged != null)
                selectedPictureChanged(sender, e);
        }
        #region suspend layout
        /// <summary>
        /// These hide Control's non-virtual SuspendLayout and ResumeLayout, so only calls made
        /// through a PictureSelector reference set or clear the flag.
        /// </summary>
        public void SuspendLayout()
        {
            m_layoutSuspended = true;
            base.SuspendLayout();
        }
        public void ResumeLayout()
        {
            m_layoutSuspended = false;

            // Realigns before the base resumes, catching up on every add or remove skipped while
            // suspended.
            alignControls();
            
            base.ResumeLayout();
        }
        public void ResumeLayout(bool performLayout)
        {
            m_layoutSuspended = false;

            alignControls();

            base.ResumeLayout(performLayout);
        }
        #endregion
        #region Debug

        public override string ToString()
        {
            return "Count: " + pictureCollection.Count;
        }

        #endregion
    }
}
