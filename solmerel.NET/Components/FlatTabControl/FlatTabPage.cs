using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.FlatTabControl
{
	/// <summary>
	/// A page of the FlatTabControl that may take a transparent back colour, so the pane of
	/// the tab control shows through.
	/// </summary>
	[DesignerCategory("Code"), ToolboxItem(false)]
	public class FlatTabPage : TabPage
	{
		public FlatTabPage()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
	}
}
