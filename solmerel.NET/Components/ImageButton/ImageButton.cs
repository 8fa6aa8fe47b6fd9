using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace solmerel.NET.Components.ImageButton
{
	/// <summary>
	/// A three state (normal, hover, and pressed) button control that supports
	/// arbitrary sized images or regions.
	/// </summary>
	public class ImageButton : ButtonBase
	{
		// normal resources:
		protected Bitmap normalCenterBitmap;
		protected Bitmap normalLeftBitmap;
		protected Bitmap normalRightBitmap;

		// hover resources:
		protected Bitmap hoverCenterBitmap;
		protected Bitmap hoverLeftBitmap;
		protected Bitmap hoverRightBitmap;

		// pressed resources:
		protected Bitmap pressedCenterBitmap;
		protected Bitmap pressedLeftBitmap;
		protected Bitmap pressedRightBitmap;

		/// <summary>
		/// Assigned by createImageRectangles, which runs from CreateRegion and from the
		/// ShowLeftImage, ShowRightImage and FocusBorderOffset setters.
		/// </summary>
		private ImageRectangles imageRectangles;
		private CaptionModes captionMode;
		private ArrowDirections arrowDirection;
		private Size focusBoderOffset = Size.Empty;
		private GraphicsPath arrowPath;

		private bool showLeftImage = true;
		private bool showRightImage = true;

		private Container components;
		private Point[] points = null;

		#region Properties
		/// <summary>
		/// Gets or sets a value indicating left image should be drawn.
		/// </summary>
		[Category("Appearance"), DefaultValue(true),Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowLeftImage
		{
			get 
			{
				return showLeftImage;
			}
			set
			{
				showLeftImage = value;
				createImageRectangles();
				Invalidate();
			}

		}

		/// <summary>
		/// Gets or sets a value indicating right image should be drawn.
		/// </summary>
		[Category("Appearance"), DefaultValue(true),Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowRightImage
		{
			get 
			{
				return showRightImage;
			}
			set
			{
				showRightImage = value;
				createImageRectangles();
				Invalidate();
			}

		}

		/// <summary>
		/// Define Text or Arrow caption.
		/// </summary>
		[Category("Appearance"), DefaultValue(CaptionModes.Text),Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public CaptionModes CaptionMode
		{
			set
			{
				captionMode = value;
				createArrowPath();
				Invalidate();
			}
			get
			{
				return captionMode;
			}
		}

		/// <summary>
		/// Define direction of arrow.
		/// </summary>
		[Category("Appearance"), DefaultValue(ArrowDirections.BottomUp),Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public ArrowDirections ArrowDirection
		{
			set
			{
				arrowDirection = value;
				createArrowPath();
				Invalidate();
			}
			get
			{
				return arrowDirection;
			}
		}

		/// <summary>
		/// Gets or sets the focus border offset.
		/// </summary>
		[Category("Appearance"), Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public Size FocusBorderOffset
		{
			set
			{
				focusBoderOffset = value;
				createImageRectangles();
				Invalidate();
			}
			get
			{
				return focusBoderOffset;
			}
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageButton"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public ImageButton(System.ComponentModel.IContainer container)
		{
			// Registering with the container means the container disposes this button; a null
			// container throws before InitializeComponent runs.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageButton"/> class.
		/// </summary>
		public ImageButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the
		/// <see cref="T:System.Windows.Forms.Control"></see> and its child controls and optionally
		/// releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources;
		/// false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Draws a bitmap.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		/// <param name="bitmap">The bitmap.</param>
		/// <param name="rect">The rect.</param>
		private void drawBitmap(Graphics graphics, Bitmap bitmap, Rectangle rect)
		{
			// When disabled, the bitmap is drawn greyed against the parent's back colour, or
			// against our own back colour if there is no parent yet.
			if (Enabled)
			{
				graphics.DrawImage(bitmap, rect);
			}
			else
			{
				ControlPaint.DrawImageDisabled(graphics, 
					bitmap, 
					rect, 
					Parent!=null ? Parent.BackColor : this.BackColor, 
					true, 
					false);
			}
		}

		/// <summary>
		/// Draws the three button images.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		/// <param name="left">The left.</param>
		/// <param name="center">The center.</param>
		/// <param name="right">The right.</param>
		private void drawBitmaps(Graphics graphics, Bitmap left, Bitmap center, Bitmap right)
		{
			// Without a centre bitmap nothing is drawn, even if side bitmaps exist.
			if (center != null)
			{
				if (showLeftImage && left != null)
				{
					drawBitmap(graphics, left, imageRectangles.LeftImage);
				}
				if (showRightImage && right != null)
				{
					drawBitmap(graphics, right, imageRectangles.RightImage);
				}
				if (center != null)
				{
					// The centre is drawn last, so it paints over the side images wherever their
					// rectangles overlap.
					drawBitmap(graphics, center, imageRectangles.CenterImage);
				}
			}
		}

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			CreatePensBrushes();

			switch (m_state)
			{
				case States.Normal:
					drawBitmaps(e.Graphics, normalLeftBitmap, normalCenterBitmap, normalRightBitmap);
					break;

				case States.MouseOver:
					drawBitmaps(e.Graphics, hoverLeftBitmap, hoverCenterBitmap, hoverRightBitmap);
					break;

				case States.Pushed:
					drawBitmaps(e.Graphics, pressedLeftBitmap, pressedCenterBitmap, pressedRightBitmap);
					break;
			}

			// Draw focus border
			if (Focused)
			{
				// add a border around the image to indicate input focus.
				ControlPaint.DrawBorder(
					e.Graphics,
					imageRectangles.FocusBorder,
					Color.Black,
					ButtonBorderStyle.Dotted);
			}
			// Base painting runs after the images and border, so whatever it draws lands on top of
			// them.
			base.OnPaint(e);

			DisposePensBrushes();
		}

		/// <summary>
		/// Paints the tooltip layer like the control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		protected override void toolTipLayer_Paint(object sender, PaintEventArgs e)
		{
			// The tooltip layer repaints through the same path, so it looks exactly like the
			// button.
			OnPaint(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.ParentChanged"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
		protected override void OnParentChanged(EventArgs e)
		{
			if (Parent != null)
			{
				// Alpha 0 keeps the parent's colour components but makes the background fully
				// transparent.
				this.BackColor = Color.FromArgb(0, Parent.BackColor);
			}
			else
			{
				// With no parent, the base handler is skipped, so the ParentChanged event is not
				// raised.
				return;
			}
			base.OnParentChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.KeyDown"></see> event.
		/// </summary>
		/// <param name="ke">A <see cref="T:System.Windows.Forms.KeyEventArgs"></see> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs ke)
		{
			base.OnKeyDown(ke);
		}
		
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.KeyUp"></see> event.
		/// </summary>
		/// <param name="ke">A <see cref="T:System.Windows.Forms.KeyEventArgs"></see> that contains the event data.</param>
		protected override void OnKeyUp(KeyEventArgs ke)
		{
			base.OnKeyUp(ke);
		}
		
		/// <summary>
		/// Creates the region.
		/// </summary>
		protected override void CreateRegion()
		{
			int width = this.Width;
			int height = this.Height;

			// This is a closed rectangle over the whole control; for example, an 80x24 button
			// gives corners (0,0), (80,0), (80,24), (0,24).
			Point[] region = new Point[5];
			region[0] = new Point(0, 0);
			region[1] = new Point(width, 0);
			region[2] = new Point(width, height);
			region[3] = new Point(0, height);
			region[4] = new Point(0, 0);

		
			GraphicsPath myPath = new GraphicsPath();
			myPath.AddLines(region);
			// Mono hides a control whose region is made from a path; the path's bounds are the same
			// rectangle.
			this.Region = new Region(myPath.GetBounds()); 

			// Size may have changed, so the image rectangles and the centred arrow are recomputed
			// before the base call.
			createImageRectangles();
			createArrowPath();

			base.CreateRegion();
		}

		/// <summary>
		/// Creates the image rectangles.
		/// </summary>
		private void createImageRectangles()
		{
			int leftImageWidth = 0;
			int rightImageWidth = 0;
			
			// Side widths come only from the normal bitmaps, so hover and pressed side images must
			// have the same widths. A hidden or missing side image counts as width 0.
			if (showLeftImage && normalLeftBitmap != null)
			{
				leftImageWidth = normalLeftBitmap.Width;
			}
			if (showRightImage && normalRightBitmap != null)
			{
				rightImageWidth = normalRightBitmap.Width;
			}
			
			this.imageRectangles = new ImageRectangles(ClientRectangle, leftImageWidth, rightImageWidth, focusBoderOffset);
		}
		
		/// <summary>
		/// Creates an arrow path.
		/// </summary>
		private void createArrowPath()
		{
			// Math.Round uses banker's rounding, so a width of 25 gives 12, not 13. For example,
			// 40x30 gives x=15 and y=8.
			int x = (int)Math.Round((double)Width / 2)-5;
			int y = (int)Math.Round((double)Height / 2)-7;
			
			// The outline is an upward arrow 10 px wide (x to x+9) and 14 px tall (y to y+13),
			// with its tip at x+4..x+5 on row y. Unrotated it serves BottomUp.
			points = new Point[] { new Point(x,y+4), new Point(x+4,y), new Point(x+5,y), new Point(x+9,y+4), new Point(x+9,y+5),
									 new Point(x+5,y+1), new Point(x+5,y+13), new Point(x+4,y+13), new Point(x+4,y+1), new Point(x,y+5)};
			arrowPath = new GraphicsPath();
			arrowPath.AddLines(points);
		}

		/// <summary>
		/// Draws an arrow.
		/// </summary>
		/// <param name="graphics">A graphics object.</param>
		private void drawArrow(Graphics graphics)
		{
			using (Pen pen = new Pen(ForeColor))
			{
				graphics.DrawPath(pen, arrowPath);
			}
		}

		/// <summary>
		/// Paints the caption.
		/// </summary>
		/// <param name="e">The paint event data.</param>
		protected override void OnDrawString(PaintEventArgs e)
		{
			if (captionMode == CaptionModes.Text)
			{	// Text title...
				base.OnDrawString(e);
				return;
			}
		
			// arrow caption...
			Matrix m = e.Graphics.Transform;
			// The container restores the original transform after drawing, so the rotation does
			// not leak into later painting.
			GraphicsContainer containerState = e.Graphics.BeginContainer();

			// BottomUp needs no case because the path already points up. Each rotation pivots near
			// the control centre, and the pivot offsets differ per direction.
			switch (arrowDirection)
			{
				case ArrowDirections.LeftRight:
					m.RotateAt(90,new PointF((int)Math.Round(Width/2D)-1,(int)Math.Round(Height/2D)-1));
					e.Graphics.Transform = m;
					break;
				case ArrowDirections.UpBottom:
					m.RotateAt(180,new PointF((int)Math.Round(Width/2D)-0.5F,(int)Math.Round(Height/2D)-0.5F));
					e.Graphics.Transform = m;
					break;
				case ArrowDirections.RightLeft:
					m.RotateAt(270,new PointF((int)Math.Round(Width/2D)-1,(int)Math.Round(Height/2D)));
					e.Graphics.Transform = m;
					break;
			}
			drawArrow(e.Graphics);
			e.Graphics.EndContainer(containerState);
		}

		/// <summary>
		/// Creates the pens and brushes.
		/// </summary>
		protected override void CreatePensBrushes()
		{
			base.CreatePensBrushes();
		}

		/// <summary>
		/// Disposes the pens and brushes.
		/// </summary>
		protected override void DisposePensBrushes()
		{
			base.DisposePensBrushes();
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
