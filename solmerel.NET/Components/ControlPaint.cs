using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace solmerel.NET.Components
{
	/// <summary>
	/// The ControlPaint calls of the solmerel.NET.Components controls. DrawImageDisabled with a
	/// target rectangle is not public in the framework, so it is drawn here; the rest hands on to
	/// System.Windows.Forms.ControlPaint.
	/// </summary>
	internal static class ControlPaint
	{
		public static void DrawBorder(Graphics graphics, Rectangle bounds, Color color, ButtonBorderStyle style)
		{
			System.Windows.Forms.ControlPaint.DrawBorder(graphics, bounds, color, style);
		}

		public static void DrawComboButton(Graphics graphics, Rectangle rectangle, ButtonState state)
		{
			System.Windows.Forms.ControlPaint.DrawComboButton(graphics, rectangle, state);
		}

		public static void DrawImageDisabled(Graphics graphics, Image image, int x, int y, Color background)
		{
			System.Windows.Forms.ControlPaint.DrawImageDisabled(graphics, image, x, y, background);
		}

		/// <summary>
		/// Draws the image greyed, half way towards the brightness of the background: stretched
		/// into the rectangle, or at its own size from its corner. With fillBackground the
		/// rectangle is first filled with the background colour.
		/// </summary>
		public static void DrawImageDisabled(Graphics graphics, Image image, Rectangle rect, Color background, bool stretch, bool fillBackground)
		{
			if (fillBackground)
			{
				using (Brush brush = new SolidBrush(background))
					graphics.FillRectangle(brush, rect);
			}

			float back = background.GetBrightness() / 2;
			ColorMatrix matrix = new ColorMatrix(new float[][] {
				new float[] {0.15f, 0.15f, 0.15f, 0, 0},
				new float[] {0.295f, 0.295f, 0.295f, 0, 0},
				new float[] {0.055f, 0.055f, 0.055f, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {back, back, back, 0, 1}});
			Rectangle target = stretch ? rect : new Rectangle(rect.Location, image.Size);
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}
	}
}
