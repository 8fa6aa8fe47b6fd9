using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components
{
	/// <summary>
	/// A borderless, top-most window that shows a bitmap with the given opacity over its
	/// OwnerControl and follows it: placed at PositionOffset within the owner control's parent,
	/// as wide as the owner control less SizeOffset.Width and, with FixedHeigth, as high as
	/// SizeOffset.Height (else the owner control's height less it).
	/// </summary>
	[DesignerCategory("Code")]
	public class PerPixelAlphaForm : Form
	{
		private Control ownerControl;
		private Form ownerControlForm;
		private Point positionOffset = Point.Empty;
		private Size sizeOffset = Size.Empty;
		private bool fixedHeigth = false;

		public PerPixelAlphaForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		/// <summary>
		/// The window is shown without taking the focus from its owner.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Sets the bitmap and its opacity (0 = invisible, 255 = opaque).
		/// </summary>
		public void SetBitmap(Bitmap bitmap, byte opacity)
		{
			BackgroundImage = bitmap;
			Opacity = opacity / 255.0;
		}

		/// <summary>
		/// Gets or sets the control the window lies over and follows.
		/// </summary>
		public Control OwnerControl
		{
			get { return ownerControl; }
			set
			{
				if (ownerControl != null)
				{
					ownerControl.LocationChanged -= new EventHandler(owner_Changed);
					ownerControl.SizeChanged -= new EventHandler(owner_Changed);
				}
				if (ownerControlForm != null)
					ownerControlForm.LocationChanged -= new EventHandler(owner_Changed);

				ownerControl = value;
				ownerControlForm = value != null ? value.FindForm() : null;

				if (ownerControl != null)
				{
					ownerControl.LocationChanged += new EventHandler(owner_Changed);
					ownerControl.SizeChanged += new EventHandler(owner_Changed);
				}
				if (ownerControlForm != null)
					ownerControlForm.LocationChanged += new EventHandler(owner_Changed);
				follow();
			}
		}

		public Point PositionOffset
		{
			get { return positionOffset; }
			set
			{
				positionOffset = value;
				follow();
			}
		}

		public Size SizeOffset
		{
			get { return sizeOffset; }
			set
			{
				sizeOffset = value;
				follow();
			}
		}

		public bool FixedHeigth
		{
			get { return fixedHeigth; }
			set
			{
				fixedHeigth = value;
				follow();
			}
		}

		private void owner_Changed(object sender, EventArgs e)
		{
			follow();
		}

		private void follow()
		{
			if (ownerControl == null || IsDisposed)
				return;

			Point origin = ownerControl.Parent != null ? ownerControl.Parent.PointToScreen(positionOffset) : ownerControl.PointToScreen(positionOffset);
			int height = fixedHeigth ? sizeOffset.Height : ownerControl.Height - sizeOffset.Height;
			Bounds = new Rectangle(origin, new Size(Math.Max(ownerControl.Width - sizeOffset.Width, 1), Math.Max(height, 1)));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				OwnerControl = null;
			base.Dispose(disposing);
		}
	}
}
