using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace solmerel.NET.Components.CustomRadioButton
{


	public class DrawingHelper
	{
		/// <summary>
		/// Hilfsmethode, um die CustomRadioButtons zurzeichnen
		/// </summary>
		/// <param name="graph">Das Graph-Objekt des Controls</param>
		/// <param name="rect">Das zu zeichnende Rechteck</param>
		/// <param name="klickState">Der aktuelle Zustand, ist die Ruhestellung oder der Maus drüber)</param>
		/// <param name="isChecked">Gibt an, ob der RadioButton Checked ist oder nicht</param>
		/// <param name="isEnabled">Gibt an, ob der RadioButton enabled ist</param>
		/// <param name="apperance"></param>
		public static void DrawCustomRadioButton(Graphics graph, Rectangle rect, CustomRadioButton.States klickState, bool isChecked, bool isEnabled, Color backColor, CustomRadioButtonApperance apperance)
		{
			// The background is painted first and the hot or state layer over it, so this order
			// must stay.
			DrawCheckBackground(graph, rect, isChecked, apperance);
			// Die Maus steht über dem Check oder der Check ist gedrückt
			if(klickState==CustomRadioButton.States.MouseOver || klickState==CustomRadioButton.States.Pushed)
			{
				// MouseOver and Pushed share the hot path, so no check mark is drawn while
				// hovering or pushed.
				DrawCheckHot(graph, rect, isChecked, klickState, apperance);
			}
			else
			{
				DrawCheckState(graph, rect, isChecked, isEnabled, backColor, klickState, apperance);
			}

		}

		#region Method_S_:_drawCheckBackground_S_


		private static void drawCheckBackground(Rectangle rect, Graphics graph)
		{
			using(LinearGradientBrush bg=new LinearGradientBrush(rect, SystemColors.ControlLightLight, SystemColors.ControlDark,LinearGradientMode.ForwardDiagonal))
			{
				// Replaces the linear falloff with a bell-shaped blend centred on the start of the
				// gradient (focus 0).
				bg.SetSigmaBellShape(0.0f,0.5f);

				using(Pen pen=new Pen(CustomColors.CheckBoxBorder,1))
				{
					graph.FillRectangle(bg, rect);
					graph.DrawRectangle(pen, rect);
				}
			}
		}
		
		private static void DrawCheckBackground(Graphics graph, Rectangle rect, bool isChecked, CustomRadioButtonApperance apperance)
		{
			// falls kein Apperance da, dann das Normalbackground zeichnen
			if(apperance==null)
			{
				drawCheckBackground(rect, graph);
				return;
			}

			// A set normal bitmap suppresses the gradient background for that check state, in the
			// hot states too.
			bool updateRectangle= isChecked;
			switch(updateRectangle)
            {
				case false:
				if(apperance.UncheckedNormalBitmap==null)
				{
					drawCheckBackground(rect, graph);
				}
				break;
				case true:
				if(apperance.CheckedNormalBitmap==null)
				{
					drawCheckBackground(rect, graph);
				}
				break;
				default:
				break;
			}
		}


		private static void drawCheckHotImage(Rectangle rect, Graphics graph, Image image)
		{
			graph.DrawImage(image, rect);
		}


		private static void drawCheckHot(Rectangle rect, Graphics graph)
		{
			using(LinearGradientBrush bg = new LinearGradientBrush(rect, CustomColors.CheckBoxHoverLight, CustomColors.CheckBoxHoverDark,LinearGradientMode.ForwardDiagonal))
			{

				// Factors 0, 0.7, 1 at positions 0, 0.5, 1: halfway along the diagonal the colour
				// is 70% of the way from light to dark.
				float[] factors = new float[]{0.0f, 0.7f, 1f};
				float[] positions = new float[]{0.0f, 0.5f, 1f};

				Blend blend = new Blend();
				blend.Factors=factors;
				blend.Positions=positions;
				bg.Blend=blend;

				using(Pen pen =new Pen(bg, 1.0f))
				{
					// Two one-pixel frames inset by 1 and 2. For a 13×13 rect at (0,0) they are
					// (1,1,11,11) and (2,2,9,9). Below 4 pixels the inner frame gets a negative
					// size.
					Rectangle rectOutside = new Rectangle(rect.X+1, rect.Y+1, rect.Width-2, rect.Height-2);
					Rectangle rectInside = new Rectangle(rect.X+2, rect.Y+2, rect.Width-4, rect.Height-4);
					graph.DrawRectangles(pen, new Rectangle[]{rectOutside, rectInside});
				}
			}
		}

		/// <summary>
		/// Zeichnet den Mausover-/Pushed-Status der Checkbox
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="rect"></param>
		/// <param name="isChecked"></param>
		/// <param name="klickState"></param>
		/// <param name="apperance">Das Aussehen der CustomRadioButtons</param>
		private static void DrawCheckHot(Graphics graph, Rectangle rect, bool isChecked, CustomRadioButton.States klickState, CustomRadioButtonApperance apperance)
		{
			if(apperance==null)
			{
				drawCheckHot(rect, graph);
				return;
			}

			bool updateRectangle= isChecked;

			switch(updateRectangle)
            {
				case false:
				if(apperance.UncheckedHoverBitmap==null)
				{
					drawCheckHot(rect, graph);
				}
				else
				{
					// When Pushed, the pressed bitmap is drawn, or the hover bitmap if no pressed
					// bitmap is set.
					if(klickState!= CustomRadioButton.States.Pushed || apperance.UncheckedPressedBitmap==null)
					{
						drawCheckHotImage(rect, graph, apperance.UncheckedHoverBitmap);
					}
					else
					{
						drawCheckHotImage(rect, graph, apperance.UncheckedPressedBitmap);
					}
				}
				break;
				case true:
				if(apperance.CheckedHoverBitmap==null)
				{
					drawCheckHot(rect, graph);
				}
				else
				{
					if(klickState!= CustomRadioButton.States.Pushed || apperance.CheckedPressedBitmap==null)
					{
						drawCheckHotImage(rect, graph, apperance.CheckedHoverBitmap);
					}
					else
					{
						drawCheckHotImage(rect, graph, apperance.CheckedPressedBitmap);
					}
				}
				break;
				default:
				break;
			}

		}

		#endregion

		#region Method_S_:_drawCheckState_S_
		
		private static void drawCheckState(Graphics graph,Rectangle rect, bool isChecked)
		{
			// Bei einem checked radioButton ein Häckchen malen
			if(isChecked)
			{
				// Offsets are relative to the rect origin and reach 9 on both axes, so the mark
				// needs at least 10×10. The polyline zigzags through three strokes one pixel
				// apart, which gives a three-pixel-thick tick.
				PointF[] checkPoints=new PointF[]
					{
						new PointF((float) rect.X+3, (float) rect.Y+5),
						new PointF((float) rect.X+5, (float) rect.Y+7),
						new PointF((float) rect.X+9, (float) rect.Y+3),
						new PointF((float) rect.X+9, (float) rect.Y+4),
						new PointF((float) rect.X+5, (float) rect.Y+8),
						new PointF((float) rect.X+3, (float) rect.Y+6),
						new PointF((float) rect.X+3, (float) rect.Y+7),
						new PointF((float) rect.X+5, (float) rect.Y+9),
						new PointF((float) rect.X+9, (float) rect.Y+5)
					};
				using(Pen pen=new Pen(CustomColors.CheckBoxCheck, 1))
				{
					graph.DrawLines(pen, checkPoints);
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
				// Disabled images are drawn at their own size from the rect's top-left corner, not
				// scaled to the rect. backColor sets the tone of the greyed image.
				ControlPaint.DrawImageDisabled(graph, image, rect.X, rect.Y, backColor);
			}
		}

		/// <summary>
		/// Zeichnet den aktuellen Status der Checkbox
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="rect"></param>
		/// <param name="isChecked"></param>
		/// <param name="isEnabled"></param>
		/// <param name="apperance">Das Aussehen der CustomRadioButtons</param>
		private static void DrawCheckState(Graphics graph,Rectangle rect, bool isChecked, bool isEnabled, Color backColor, CustomRadioButton.States klickState, CustomRadioButtonApperance apperance)
		{
			if(apperance==null)
			{
				drawCheckState(graph, rect, isChecked);
				return;
			}

			bool updateRectangle= isChecked;

			switch(updateRectangle)
            {
				case false:
				if(apperance.UncheckedNormalBitmap==null)
				{
					drawCheckState(graph, rect, isChecked);
				}
				else
				{
					if(klickState!= CustomRadioButton.States.MouseOver && klickState!= CustomRadioButton.States.Pushed)
					{
						drawCheckStateImage(graph, rect, apperance.UncheckedNormalBitmap, isEnabled, backColor);
					}
				}
				break;
				case true:
				if(apperance.CheckedNormalBitmap==null)
				{
					drawCheckState(graph, rect, isChecked);
				}
				else
				{
					if(klickState!= CustomRadioButton.States.MouseOver && klickState!= CustomRadioButton.States.Pushed)
					{
						drawCheckStateImage(graph, rect, apperance.CheckedNormalBitmap, isEnabled, backColor);
					}
				}
				break;
				default:
				break;
			}
		}
		#endregion

		/// <summary>
		/// Erzeugt ein abgerundetes integer aus einem Double
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int ToInt32(double value)
		{
			// Rounds toward negative infinity: 2.7 gives 2 and -2.3 gives -3. NaN, infinity and
			// values outside the int range throw OverflowException.
			decimal dec=new decimal(value);
			return decimal.ToInt32(Decimal.Floor(dec));
		}
	}
}
