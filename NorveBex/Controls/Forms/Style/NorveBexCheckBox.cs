/*
 * Gives the CustomCheckBox base a fixed skin when it is constructed. A new appearance object is
 * filled with twelve bitmaps from the Propertys.CheckBox resources: unchecked, checked and
 * indeterminate, each in a disabled, hover, normal and pressed state. The object is then stored in
 * the inherited apperance field.
 */
using solmerel.NET.Components.CustomCheckBox;
using NorveBex.Controls.Forms.Style.Propertys.CheckBox;

namespace NorveBex.Controls.Forms.Style
{
    using System.ComponentModel;
    
    /// <summary>
    /// DesignerCategory("Code") makes Visual Studio open this file in the code editor instead of
    /// the designer surface.
    /// </summary>
    [DesignerCategory("Code")]
    public class NorveBexCheckBox : CustomCheckBox
    {
        public NorveBexCheckBox()
        {
            init();
        }
        
        private void init()
        {
            // Each instance builds its own appearance object rather than sharing one between check
            // boxes.
            CustomCheckBoxApperance ap = new CustomCheckBoxApperance();
            ap.UncheckedDisabledBitmap      = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.UncheckedDisabledBitmap;
            ap.UncheckedHoverBitmap         = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.UncheckedHoverBitmap;
            ap.UncheckedNormalBitmap        = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.UncheckedNormalBitmap;
            ap.UncheckedPressedBitmap       = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.UncheckedPressedBitmap;
            ap.CheckedDisabledBitmap        = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.CheckedDisabledBitmap;
            ap.CheckedHoverBitmap           = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.CheckedHoverBitmap;
            ap.CheckedNormalBitmap          = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.CheckedNormalBitmap;
            ap.CheckedPressedBitmap         = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.CheckedPressedBitmap;
            ap.IndeterminateDisabledBitmap  = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.IndeterminateDisabledBitmap;
            ap.IndeterminateHoverBitmap     = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.IndeterminateHoverBitmap;
            ap.IndeterminateNormalBitmap    = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.IndeterminateNormalBitmap;
            ap.IndeterminatePressedBitmap   = NorveBex.Controls.Forms.Style.Propertys.CheckBox.Resources.IndeterminatePressedBitmap;
            // Assigned after every bitmap is set, this replaces whatever the field held when the
            // base constructor finished.
            this.apperance = ap;
        }
    }
}
