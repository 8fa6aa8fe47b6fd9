using System.Windows.Forms.Design;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace solmerel.NET.Components.ImageButton
{
	/// <summary>
	/// PostFilterProperties wird nur vom Designer aufgerufen und verhindert,
	/// dass die Properties BackgroundImage und Backcolor sichtbar sind.
	/// </summary>
	public class ImageButtonDesigner : ControlDesigner
	{
		protected override void PostFilterProperties(IDictionary properties)
		{
			// This only hides the two properties in the designer's property grid; code can still
			// set them. Removing an absent key does nothing.
			properties.Remove("BackgroundImage");
			properties.Remove("BackColor");
		}
	}
}
