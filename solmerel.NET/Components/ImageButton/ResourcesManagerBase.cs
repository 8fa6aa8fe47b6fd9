using System.ComponentModel;
using System.Drawing;

namespace solmerel.NET.Components.ImageButton
{
	/// <summary>
	/// Holds the nine ImageButton bitmaps (left, centre and right for normal, hover and pressed)
	/// in a Component, so they can sit in a designer tray.
	/// </summary>
	[DesignerCategoryAttribute("Code")]
	public class ResourcesManagerBase:Component
	{
		public Bitmap NormalLeftBitmap { get; set; }
		public Bitmap NormalCenterBitmap { get; set; }
		public Bitmap NormalRightBitmap { get; set; }
		public Bitmap HoverLeftBitmap { get; set; }
		public Bitmap HoverCenterBitmap { get; set; }
		public Bitmap HoverRightBitmap { get; set; }
		public Bitmap PressedLeftBitmap { get; set; }
		public Bitmap PressedCenterBitmap { get; set; }
		public Bitmap PressedRightBitmap { get; set; }
	}
}
