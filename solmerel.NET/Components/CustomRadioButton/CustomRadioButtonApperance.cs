using System.Drawing;
namespace solmerel.NET.Components.CustomRadioButton
{
    /// <summary>
    /// Verschiedene Bitmaps, die das Aussehen der CustomRadioButtons bestimmen. 
    /// Wenn eines der Bitmaps ungleich null ist, dann wird ein Image anstelle
    /// des Standarddesigns verwendet. Wenn Bitmaps fehlen, wird das Standarddesign
    /// an diesem Stellen verwendet.
    /// </summary>
    public class CustomRadioButtonApperance
    {
        /// <summary>
        /// Each slot may be null. The drawing helper then falls back to the built-in gradient and
        /// check mark for that state. Nothing checks that the eight slots are set together.
        /// </summary>
        private Bitmap uncheckedNormalBitmap;
        /// <summary>
        /// A hover bitmap gates the pressed bitmap of the same check state: the pressed image is
        /// drawn only when the hover bitmap is set.
        /// </summary>
        private Bitmap uncheckedHoverBitmap;
        private Bitmap uncheckedPressedBitmap;
        private Bitmap uncheckedDisabledBitmap;
        /// <summary>
        /// The checked and unchecked normal bitmaps also decide whether the gradient background is
        /// painted. When one is set, the background for that check state is skipped.
        /// </summary>
        private Bitmap checkedNormalBitmap;
        private Bitmap checkedHoverBitmap;
        private Bitmap checkedPressedBitmap;
        private Bitmap checkedDisabledBitmap;
        /// <summary>
        /// Das unchecked-Bitmap ohne Mauskontakt
        /// </summary>
        public Bitmap UncheckedNormalBitmap
        {
            get
            {
                return uncheckedNormalBitmap;
            }
            // Stores the reference as given, without copying. The bitmap is shared and has to stay
            // undisposed while the button may still repaint.
            set
            {
                uncheckedNormalBitmap = value;
            }
        }
        /// <summary>
        /// Das unchecked-Bitmap mit Mauskontakt
        /// </summary>
        public Bitmap UncheckedHoverBitmap
        {
            get
            {
                return uncheckedHoverBitmap;
            }
            set
            {
                uncheckedHoverBitmap = value;
            }
        }
        /// <summary>
        /// Das unchecked-Bitmap ohne Mauskontakt im gedrückten Zustand
        /// </summary>
        public Bitmap UncheckedPressedBitmap
        {
            get
            {
                return uncheckedPressedBitmap;
            }
            set
            {
                uncheckedPressedBitmap = value;
            }
        }
        /// <summary>
        /// Das unchecked-Bitmap im deaktivierten Zustand
        /// </summary>
        public Bitmap UncheckedDisabledBitmap
        {
            get
            {
                return uncheckedDisabledBitmap;
            }
            set
            {
                uncheckedDisabledBitmap = value;
            }
        }
        /// <summary>
        /// Das checked-Bitmap ohne Mauskontakt
        /// </summary>
        public Bitmap CheckedNormalBitmap
        {
            get
            {
                return checkedNormalBitmap;
            }
            set
            {
                checkedNormalBitmap = value;
            }
        }
        /// <summary>
        /// Das checked-Bitmap mit Mauskontakt
        /// </summary>
        public Bitmap CheckedHoverBitmap
        {
            get
            {
                return checkedHoverBitmap;
            }
            set
            {
                checkedHoverBitmap = value;
            }
        }
        /// <summary>
        /// Das checked-Bitmap ohne Mauskontakt im gedrückten Zustand
        /// </summary>
        public Bitmap CheckedPressedBitmap
        {
            get
            {
                return checkedPressedBitmap;
            }
            set
            {
                checkedPressedBitmap = value;
            }
        }
        /// <summary>
        /// Das checked-Bitmap im deaktivierten Zustand
        /// </summary>
        public Bitmap CheckedDisabledBitmap
        {
            get
            {
                return checkedDisabledBitmap;
            }
            set
            {
                checkedDisabledBitmap = value;
            }
        }
    }
}
