/*
 * Skins the FlatTabControl base in its constructor by setting inherited fields directly. These are
 * five tab and pane images from the Propertys.FlatTabControl resources, plus fixed colours for
 * text, background, borders and the start and end colours of normal and selected tabs.
 */
using solmerel.NET.Components.FlatTabControl;
using System.Drawing;
using System.ComponentModel;
using NorveBex.Controls.Forms.Style.Propertys.FlatTabControl;


namespace NorveBex.Controls.Forms.Style
{
    [DesignerCategory("Code")]
    public class NorveBexTabControl : FlatTabControl
    {
        public NorveBexTabControl()
        {
            init();
        }
        
        private void init()
        {
            // The global:: prefix resolves the name from the root namespace, so a nested type or
            // member named NorveBex cannot shadow it.
            this.tabImage            = global::NorveBex.Controls.Forms.Style.Propertys.FlatTabControl.Resources.TabImage;
            this.tabPaneImage        = global::NorveBex.Controls.Forms.Style.Propertys.FlatTabControl.Resources.TabPaneImage;
            this.tabPaneLeftImage    = global::NorveBex.Controls.Forms.Style.Propertys.FlatTabControl.Resources.TabPaneLeftImage;
            this.tabPaneRightImage   = global::NorveBex.Controls.Forms.Style.Propertys.FlatTabControl.Resources.TabPaneRightImage;
            this.tabSelectedImage    = global::NorveBex.Controls.Forms.Style.Propertys.FlatTabControl.Resources.TabSelectedImage;
            this.tabControlForeColor = Color.White;
            this.tabInactiveForeColor= Color.Black;
            this.tabControlBackColor = Color.FromArgb(235, 235, 235);
            // This border colour follows the user's Windows colour settings through SystemColors,
            // unlike the fixed RGB values around it.
            this.tabBorderColor      = SystemColors.InactiveBorder;
            this.tabColorEnd         = Color.FromArgb(24,71,124);
            this.tabColorStart       = Color.White;
            this.tabSelectedBorderColor = Color.FromArgb(10,54,91);
            this.tabSelectedColorEnd    = Color.FromArgb(24,71,124);
            this.tabSelectedColorStart  = Color.FromArgb(57,99,169);
        }
    }
}
