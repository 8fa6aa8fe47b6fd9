/*
 * Removes Text and Items from the designer's property list, so FontComboBox's items come only from
 * its constructor.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorveBex.Controls.UserControls;

namespace NorveBex.Controls.UserControls
{
	public class FontComboBoxDesigner: ControlDesigner
	{
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			properties.Remove("Text");
			properties.Remove("Items");
		} // PostFilterProperties
	} // class FontComboBoxDesigner
}
