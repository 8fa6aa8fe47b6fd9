using System.ComponentModel;
using System.Drawing;

namespace solmerel.NET.Components.FlatTabControl
{
	/// <summary>
	/// Holds the FlatTabControl images in a Component, so they can sit in a designer tray.
	/// </summary>
	[DesignerCategoryAttribute("Code")]
	public class ResourcesManagerBase:Component
	{
		public Image TabImage { get; set; }
		public Image TabPaneImage { get; set; }
		public Image TabPaneLeftImage { get; set; }
		public Image TabPaneRightImage { get; set; }
		public Image TabSelectedImage { get; set; }
	}
}
