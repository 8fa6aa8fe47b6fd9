/*
 * Holds four optional bitmaps for the normal, hover, pressed and disabled states in a component
 * that can be placed on a form. Each property passes its field through unchanged, null included.
 */
using System.ComponentModel;
using System.Drawing;

namespace solmerel.NET.Components.FlatComboBox
{
	[DesignerCategoryAttribute("Code")]
	public class ResourcesManagerBase:Component
	{
		/// <summary>
		/// All four fields start as null and stay null until a setter is called.
		/// </summary>
		private Bitmap normalBitmap;
		private Bitmap hoverBitmap;
		private Bitmap pressedBitmap;
		private Bitmap disabledBitmap;

		public Bitmap NormalBitmap
		{
			get
			{
				return normalBitmap;
			}
			set
			{
				normalBitmap=value;
			}
		}

		public Bitmap HoverBitmap
		{
			get
			{
				return hoverBitmap;
			}
			set
			{
				hoverBitmap=value;
			}
		}


		public Bitmap PressedBitmap
		{
			get
			{
				return pressedBitmap;
			}
			set
			{
				pressedBitmap=value;
			}
		}


		public Bitmap DisabledBitmap
		{
			get
			{
				return disabledBitmap;
			}
			set
			{
				disabledBitmap=value;
			}
		}


	}
}
