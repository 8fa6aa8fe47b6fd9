/*
 * Paints the check box glyph in three layers, background, hover frame and check mark, each either
 * as vector drawing or from the appearance bitmaps. DrawCheckBox is the drawing entry point and
 * calls the three layer methods in that order, the hover layer only for MouseOver or Pushed. Each
 * layer method falls back to the vector drawing when the appearance is null or lacks the bitmap
 * for the current check state. ToInt32 stands apart as a floor conversion.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml.Serialization;

namespace solmerel.NET.Components.CustomCheckBox
{	
	public class DrawingHelper
	{		
		public static void DrawCheckBox(Graphics graph, Rectangle rect, CustomCheckBox.States klickState, CheckState state, bool drawEnabled, Color backColor, CustomCheckBoxApperance apperance)
		{
			// Drawn first so the hover frame and the mark land on top; with a normal bitmap set
			// for the check state this layer draws nothing, and the bitmap comes from
			// DrawCheckState instead.
			DrawCheckBackground(graph, rect, state, apperance);
			if(klickState == CustomCheckBox.States.MouseOver || klickState == CustomCheckBox.States.Pushed)
			{
				// In Normal the glyph is only background plus mark; the hot layer is added for
				// hovering and pressing alike.
				DrawCheckHot(graph, rect, state, klickState, apperance);
			}
			// backColor is used only when a bitmap is drawn disabled; the vector mark looks the
			// same whether enabled or not.
			DrawCheckState(graph, rect, state, klickState, drawEnabled, backColor, apperance);
		}



		
		#region checkbox background
		private static void drawCheckBackground(Rectangle rect, Graphics graph)
		{
			// The gradient runs corner to corner from ControlLightLight to ControlDark;
			// SetSigmaBellShape(0, 0.5F) replaces the linear blend with a bell-shaped one focused
			// at the start.
			using(LinearGradientBrush grad = new LinearGradientBrush(rect, SystemColors.ControlLightLight, SystemColors.ControlDark, LinearGradientMode.ForwardDiagonal))
			{
				grad.SetSigmaBellShape(0, 0.5F);

				using(Pen pen = new Pen(CustomColors.CheckBoxBorder, 1))
				{
					graph.FillRectangle(grad, rect);
					// DrawRectangle puts the right and bottom edges at X+Width and Y+Height, so
					// the outline of a 13 px square reaches one pixel beyond the fill.
					graph.DrawRectangle(pen, rect);
				}
			}
		}


		/// <summary>
		/// Draws the vector background unless the normal bitmap for the current check state is
		/// present; with such a bitmap it leaves the area for DrawCheckState to cover.
		/// </summary>
		private static void DrawCheckBackground(Graphics graph, Rectangle rect, CheckState state, CustomCheckBoxApperance apperance)
		{
			if(apperance == null)
			{
				drawCheckBackground(rect, graph);
				return;
			}
			switch (state)
			{					
				case CheckState.Checked:
					if(apperance.CheckedNormalBitmap == null)
					{
						drawCheckBackground(rect, graph);
					}
					break;
				case CheckState.Indeterminate:
					if(apperance.IndeterminateNormalBitmap == null)
					{
						drawCheckBackground(rect, graph);
					}
					break;
				case CheckState.Unchecked:
					if(apperance.UncheckedNormalBitmap == null)
					{
						drawCheckBackground(rect, graph);
					}
					break;
			}
		}
		#endregion

		#region hot checkbox
		private static void drawCheckHot(Rectangle rect, Graphics graph)
		{
			using(LinearGradientBrush grad = new LinearGradientBrush(rect, CustomColors.CheckBoxHoverLight, CustomColors.CheckBoxHoverDark, LinearGradientMode.ForwardDiagonal))
			{
				// With positions 0, 0.5, 1 and factors 0, 0.7, 1, the colour is 70 percent of the
				// way to the dark end halfway along the diagonal.
				float[] factors = {0F, 0.7F, 1F};
				float[] positions = {0F, 0.5F, 1F};
				Blend blend = new Blend();
				blend.Factors = factors;
				blend.Positions = positions;
				grad.Blend = blend;

				using(Pen pen = new Pen(grad, 1))
				{
					// For a 13 px box the two frames are 11 and 9 px square at offsets 1 and 2,
					// giving a two-pixel rim inside the background border.
					Rectangle rectPen1 = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
					Rectangle rectPen2 = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
					graph.DrawRectangles(pen, new Rectangle[]{rectPen1, rectPen2});
				}
			}
		}

		private static void drawCheckHotImage(Rectangle rect, Graphics graph, Image image)
		{									
			graph.DrawImage(image, rect);		
		}

		private static void DrawCheckHot(Graphics graph, Rectangle rect, CheckState state, CustomCheckBox.States klickState, CustomCheckBoxApperance apperance)
		{	
			if(apperance == null)
			{
				drawCheckHot(rect, graph);
				return;
			}

			// Whether a hover bitmap exists decides between the image and the vector frame. The
			// pressed bitmap, or the hover bitmap when none is set, is drawn for Pushed.
			switch (state)
			{				
				case CheckState.Checked:
					if(apperance.CheckedHoverBitmap == null)
					{
						drawCheckHot(rect, graph);
					}
					else
					{
						if(klickState != CustomCheckBox.States.Pushed)
						{						
							drawCheckHotImage(rect, graph, apperance.CheckedHoverBitmap);
						}
						else
						{
							drawCheckHotImage(rect, graph, apperance.CheckedPressedBitmap ?? apperance.CheckedHoverBitmap);
						}
					}
					break;
				case CheckState.Indeterminate:
					if(apperance.IndeterminateHoverBitmap == null)
					{
						drawCheckHot(rect, graph);
					}
					else
					{
						// This branch tests for MouseOver rather than against Pushed; as
						// DrawCheckBox calls here only for those two states, both forms pick the
						// same image.
						if(klickState == CustomCheckBox.States.MouseOver)
						{		
							drawCheckHotImage(rect, graph, apperance.IndeterminateHoverBitmap);
						}
						else
						{
							drawCheckHotImage(rect, graph, apperance.IndeterminatePressedBitmap ?? apperance.IndeterminateHoverBitmap);
						}
					}
					break;
				case CheckState.Unchecked:
					if(apperance.UncheckedHoverBitmap == null)
					{
						drawCheckHot(rect, graph);
					}
					else
					{
						if(klickState != CustomCheckBox.States.Pushed)
						{						
							drawCheckHotImage(rect, graph, apperance.UncheckedHoverBitmap);
						}
						else
						{
							drawCheckHotImage(rect, graph, apperance.UncheckedPressedBitmap ?? apperance.UncheckedHoverBitmap);
						}
					}
					break;					
			}
		}

		#endregion

		#region checkbox state
		private static void drawCheckState(Graphics graph, Rectangle rect, CheckState state)
		{
			if(state == CheckState.Checked)
			{                
				// DrawLines joins all nine points as one path: three ticks (3,5)-(5,7)-(9,3),
				// (9,4)-(5,8)-(3,6) and (3,7)-(5,9)-(9,5), each one pixel lower, zigzag into a
				// mark three pixels thick.
				PointF[] points =
					{
						new PointF(rect.X + 3, rect.Y + 5),
						new PointF(rect.X + 5, rect.Y + 7),
						new PointF(rect.X + 9, rect.Y + 3),
						new PointF(rect.X + 9, rect.Y + 4),
						new PointF(rect.X + 5, rect.Y + 8),
						new PointF(rect.X + 3, rect.Y + 6),
						new PointF(rect.X + 3, rect.Y + 7),
						new PointF(rect.X + 5, rect.Y + 9),
						new PointF(rect.X + 9, rect.Y + 5)
					};
				using(Pen pen = new Pen(CustomColors.CheckBoxCheck, 1))
				{
					graph.DrawLines(pen, points);
				}
			}
			else if(state == CheckState.Indeterminate)
			{
				// For a 13 px box this is an 8 by 8 square from offset 3, filling the inside of
				// the frame.
				Rectangle rectChecked = new Rectangle(rect.X + 3, rect.Y + 3, rect.Width - 5, rect.Height - 5);
                using (Brush brush = new SolidBrush(CustomColors.CheckBoxCheck))
				{
					graph.FillRectangle(brush, rectChecked);
				}
			}            
		}

		private static void drawCheckStateImage(Graphics graph, Rectangle rect, Image image, bool drawEnabled, Color backColor)
		{
			if(drawEnabled)
			{    
				graph.DrawImage(image, rect);
			}
			else
			{
				// This overload takes only the corner point, so the image is not scaled to rect as
				// it is in the enabled branch.
				ControlPaint.DrawImageDisabled(graph, image, rect.X, rect.Y, backColor);
			}
		}

		private static void DrawCheckState(Graphics graph, Rectangle rect, CheckState state, CustomCheckBox.States klickState, bool drawEnabled, Color backColor, CustomCheckBoxApperance apperance)
		{
			if(apperance == null)
			{
				drawCheckState(graph, rect, state);
				return;
			}
			switch(state)
			{
				case CheckState.Checked:
					if(apperance.CheckedNormalBitmap == null)
					{
						drawCheckState(graph, rect, state);
					}
					else
					{
						// In MouseOver and Pushed nothing is drawn here when a normal bitmap
						// exists, leaving the glyph to the hover layer.
						if(klickState != CustomCheckBox.States.MouseOver && klickState != CustomCheckBox.States.Pushed)
						{
							drawCheckStateImage(graph, rect, apperance.CheckedNormalBitmap, drawEnabled, backColor);
						}
					}
					break;
				case CheckState.Indeterminate:
					if(apperance.IndeterminateNormalBitmap == null)
					{
						drawCheckState(graph, rect, state);
					}
					else
					{
						if(klickState != CustomCheckBox.States.MouseOver && klickState != CustomCheckBox.States.Pushed)
						{
							drawCheckStateImage(graph, rect, apperance.IndeterminateNormalBitmap, drawEnabled, backColor);
						}
					}
					break;
				case CheckState.Unchecked:
					if(apperance.UncheckedNormalBitmap == null)
					{
						drawCheckState(graph, rect, state);
					}
					else
					{
						if(klickState != CustomCheckBox.States.MouseOver && klickState != CustomCheckBox.States.Pushed)
						{
							drawCheckStateImage(graph, rect, apperance.UncheckedNormalBitmap, drawEnabled, backColor);
						}
					}
					break;		
			}
		}
		#endregion
		#region helper methods
		/// <summary>
		/// Floors through decimal: 2.7 gives 2 and -2.5 gives -3; NaN, infinities or values beyond
		/// the decimal or int range make the decimal constructor or ToInt32 throw
		/// OverflowException.
		/// </summary>
		public static int ToInt32(double value)
		{
			System.Decimal d = new System.Decimal(value);		
			return System.Decimal.ToInt32(System.Decimal.Floor(d));
		}
		#endregion
	}
}
