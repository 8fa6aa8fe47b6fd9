/*
 * Removes the Text and Items properties from the combo box's design-time property list, so the
 * fixed size list isn't edited there.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Collections;

namespace NorveBex.Controls.UserControls
{
	public class SizeComboBoxDesigner : ControlDesigner
	{
		protected override void PostFilterProperties(IDictionary properties)
		{
			properties.Remove("Text");
			properties.Remove("Items");
		}
	}
}
