using System.Drawing;

namespace solmerel.NET.Components.ImageButton
{
	/// <summary>
	/// Splits the client area of an ImageButton into its left, centre and right image parts
	/// and the focus border.
	/// </summary>
	public class ImageRectangles
	{
		private Rectangle leftImage;
		private Rectangle rightImage;
		private Rectangle centerImage;
		private Rectangle focusBorder;

		/// <summary>
		/// The side images keep their widths at full height; the centre fills the rest. The
		/// focus border lies inside the client area by the offset, minus one pixel for the pen.
		/// </summary>
		public ImageRectangles(Rectangle client, int leftImageWidth, int rightImageWidth, Size focusBorderOffset)
		{
			leftImage = new Rectangle(client.X, client.Y, leftImageWidth, client.Height);
			rightImage = new Rectangle(client.Right - rightImageWidth, client.Y, rightImageWidth, client.Height);
			centerImage = new Rectangle(client.X + leftImageWidth, client.Y, client.Width - leftImageWidth - rightImageWidth, client.Height);
			focusBorder = new Rectangle(client.X + focusBorderOffset.Width, client.Y + focusBorderOffset.Height,
				client.Width - 2 * focusBorderOffset.Width - 1, client.Height - 2 * focusBorderOffset.Height - 1);
		}

		public Rectangle LeftImage
		{
			get { return leftImage; }
		}

		public Rectangle RightImage
		{
			get { return rightImage; }
		}

		public Rectangle CenterImage
		{
			get { return centerImage; }
		}

		public Rectangle FocusBorder
		{
			get { return focusBorder; }
		}
	}
}
