/*
 * Skins the ImageButton base by writing nine bitmaps from the Propertys.Button resources straight
 * into its inherited fields. Each of the normal, hover and pressed states gets a left, centre and
 * right image.
 */
using solmerel.NET.Components.ImageButton;
using NorveBex.Controls.Forms.Style.Propertys.Button;

namespace NorveBex.Controls.Forms.Style
{
    using System.ComponentModel;
    
    /// <summary>
    /// Makes Visual Studio open this file in the code editor rather than the designer.
    /// </summary>
    [DesignerCategory("Code")]
    public class NorveBexImageButton : ImageButton
    {
        /// <summary>
        /// init runs after the base constructor, so the bitmaps it sets override any defaults the
        /// base assigned to these fields.
        /// </summary>
        public NorveBexImageButton() { init(); }
        
        private void init()
        {
            this.normalCenterBitmap   = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.NormalCenter;
            this.normalLeftBitmap     = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.NormalLeft;
            this.normalRightBitmap    = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.NormalRight;
            this.hoverCenterBitmap    = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.HoverCenter;
            this.hoverLeftBitmap      = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.HoverLeft;
            this.hoverRightBitmap     = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.HoverRight;
            this.pressedCenterBitmap  = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.PressedCenter;
            this.pressedLeftBitmap    = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.PressedLeft;
            this.pressedRightBitmap   = NorveBex.Controls.Forms.Style.Propertys.Button.Resources.PressedRight;
        }
        
    }
}
