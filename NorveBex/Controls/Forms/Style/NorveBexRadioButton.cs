/*
 * Skins the CustomRadioButton base at construction by filling a new appearance object with eight
 * bitmaps from the Propertys.RadioButton resources. These cover the checked and unchecked sets,
 * each in a disabled, hover, normal and pressed state, and the object is stored in the inherited
 * apperance field.
 */
using solmerel.NET.Components.CustomRadioButton;
using NorveBex.Controls.Forms.Style.Propertys.RadioButton;

namespace NorveBex.Controls.Forms.Style
{
    using System.ComponentModel;
    
    /// <summary>
    /// Makes Visual Studio open this file in the code editor rather than the designer.
    /// </summary>
    [DesignerCategory("Code")]
    public class NorveBexRadioButton : CustomRadioButton
    {
        public NorveBexRadioButton()
        {
            init();
        }
        
        private void init()
        {
            // Unlike the check box skin, no indeterminate bitmaps are assigned here, only the two
            // checked and unchecked sets.
            CustomRadioButtonApperance ap = new CustomRadioButtonApperance();
            ap.UncheckedDisabledBitmap      = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.UncheckedDisabledBitmap;
            ap.UncheckedHoverBitmap         = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.UncheckedHoverBitmap;
            ap.UncheckedNormalBitmap        = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.UncheckedNormalBitmap;
            ap.UncheckedPressedBitmap       = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.UncheckedPressedBitmap;
            ap.CheckedDisabledBitmap        = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.CheckedDisabledBitmap;
            ap.CheckedHoverBitmap           = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.CheckedHoverBitmap;
            ap.CheckedNormalBitmap          = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.CheckedNormalBitmap;
            ap.CheckedPressedBitmap         = NorveBex.Controls.Forms.Style.Propertys.RadioButton.Resources.CheckedPressedBitmap;
            // Replaces whatever appearance the field held after the base constructor ran.
            this.apperance = ap;
        }
    }
}
