/*
 * Skins the FlatComboBox base at construction by filling a new FlatComboBoxApperance with normal,
 * hover, pressed and disabled bitmaps from the Propertys.FlatComboBox resources, then storing it
 * in the inherited apperance field.
 */
using solmerel.NET.Components.FlatComboBox;
using NorveBex.Controls.Forms.Style.Propertys.FlatComboBox;

namespace NorveBex.Controls.Forms.Style
{
    using System.ComponentModel;
    
    /// <summary>
    /// Makes Visual Studio open this file in the code editor rather than the designer.
    /// </summary>
    [DesignerCategory("Code")]
    public class NorveBexComboBox : FlatComboBox
    {
        public NorveBexComboBox()
        {
            init();
        }
        
        private void init()
        {
            FlatComboBoxApperance ap = new FlatComboBoxApperance();
            ap.NormalBitmap   = NorveBex.Controls.Forms.Style.Propertys.FlatComboBox.Resources.NormalBitmap;
            ap.HoverBitmap    = NorveBex.Controls.Forms.Style.Propertys.FlatComboBox.Resources.HoverBitmap;
            ap.PressedBitmap  = NorveBex.Controls.Forms.Style.Propertys.FlatComboBox.Resources.PressedBitmap;
            ap.DisabledBitmap = NorveBex.Controls.Forms.Style.Propertys.FlatComboBox.Resources.DisabledBitmap;
            this.apperance = ap;
        }
    }
}
