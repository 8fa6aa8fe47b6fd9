using System.ComponentModel;
using System.Drawing;
using solmerel.NET.Components.ImageButton;

namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// An image-only button of the teleprompter window: its centre bitmaps are set from the
	/// form's resources.
	/// </summary>
	[DesignerCategory("Code")]
	public class TeleprompterButton : ImageButton
	{
		public Bitmap NormalCenterBitmap
		{
			get { return normalCenterBitmap; }
			set { normalCenterBitmap = value; Invalidate(); }
		}

		public Bitmap HoverCenterBitmap
		{
			get { return hoverCenterBitmap; }
			set { hoverCenterBitmap = value; Invalidate(); }
		}

		public Bitmap PressedCenterBitmap
		{
			get { return pressedCenterBitmap; }
			set { pressedCenterBitmap = value; Invalidate(); }
		}
	}
}
