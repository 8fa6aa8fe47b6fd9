/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
using System.Windows.Forms;

namespace NorveBex.Controls.Forms.Style
{
	public class StyleResourceManager
	{
		public StyleResourceManager()
		{

		}
	}
}
