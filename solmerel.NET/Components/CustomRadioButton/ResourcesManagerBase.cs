/*
 * Holds eight optional bitmaps, one for each pairing of checked or unchecked with the normal,
 * hover, pressed and disabled states, in a component that can be placed on a form. Each property
 * only stores and returns its field, with no checks, so null is accepted and stays null until set.
 */
using System.ComponentModel;
using System.Drawing;

namespace solmerel.NET.Components.CustomRadioButton
{
	/// <summary>
	/// The "Code" designer category makes the IDE open this class in the code editor instead of a
	/// design surface.
	/// </summary>
	[DesignerCategoryAttribute("Code")]
	public class ResourcesManagerBase:Component
	{
		/// <summary>
		/// These are the same eight slots as in CustomRadioButtonApperance, and every one starts as
		/// null.
		/// </summary>
		private Bitmap uncheckedNormalBitmap;
		private Bitmap uncheckedHoverBitmap;
		private Bitmap uncheckedPressedBitmap;
		private Bitmap uncheckedDisabledBitmap;
		private Bitmap checkedNormalBitmap;
		private Bitmap checkedHoverBitmap;
		private Bitmap checkedPressedBitmap;
		private Bitmap checkedDisabledBitmap;

		public Bitmap UncheckedNormalBitmap
		{
			get
			{
				return uncheckedNormalBitmap;
			}
			set
			{
				uncheckedNormalBitmap=value;
			}
		}

		public Bitmap UncheckedHoverBitmap
		{
			get
			{
				return uncheckedHoverBitmap;
			}
			set
			{
				uncheckedHoverBitmap=value;
			}
		}


		public Bitmap UncheckedPressedBitmap
		{
			get
			{
				return uncheckedPressedBitmap;
			}
			set
			{
				uncheckedPressedBitmap=value;
			}
		}


		public Bitmap UncheckedDisabledBitmap
		{
			get
			{
				return uncheckedDisabledBitmap;
			}
			set
			{
				uncheckedDisabledBitmap=value;
			}
		}


		public Bitmap CheckedNormalBitmap
		{
			get
			{
				return checkedNormalBitmap;
			}
			set
			{
				checkedNormalBitmap=value;
			}
		}

		public Bitmap CheckedHoverBitmap
		{
			get
			{
				return checkedHoverBitmap;
			}
			set
			{
				checkedHoverBitmap=value;
			}
		}


		public Bitmap CheckedPressedBitmap
		{
			get
			{
				return checkedPressedBitmap;
			}
			set
			{
				checkedPressedBitmap=value;
			}
		}


		public Bitmap CheckedDisabledBitmap
		{
			get
			{
				return checkedDisabledBitmap;
			}
			set
			{
				checkedDisabledBitmap=value;
			}
		}


	}
}
