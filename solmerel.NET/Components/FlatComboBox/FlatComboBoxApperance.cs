using System.Windows.Forms;
using System.Drawing;

namespace solmerel.NET.Components.FlatComboBox
{
	/// <summary>
	/// Holds the images for the states of a flat combo box.
	/// </summary>
	public class FlatComboBoxApperance
	{

		#region FlatComboBoxApperance

		#region variables

			/// <summary>
			/// Four state images. Nothing here checks for null, and the references are kept as
			/// given, never copied or disposed, so the caller owns each Bitmap.
			/// </summary>
			private Bitmap normalBitmap;
			private Bitmap hoverBitmap;
			private Bitmap pressedBitmap;
			private Bitmap disabledBitmap;

		#endregion variables

		#region properties

			/// <summary>
			/// Gets or sets normal state image.
			/// </summary>
			public Bitmap NormalBitmap
			{
				// Setting only swaps the reference; the previous bitmap is not disposed.
				set
				{
					normalBitmap = value;
				}
				get
				{
					return normalBitmap;
				}
			}

			/// <summary>
			/// Gets or sets hover state image.
			/// </summary>
			public Bitmap HoverBitmap
			{
				set
				{
					hoverBitmap = value;
				}
				get
				{
					return hoverBitmap;
				}
			}

			/// <summary>
			/// Gets or sets pressed state image.
			/// </summary>
			public Bitmap PressedBitmap
			{
				set
				{
					pressedBitmap = value;
				}
				get
				{
					return pressedBitmap;
				}
			}

			/// <summary>
			/// Gets or sets disabled state image.
			/// </summary>
			public Bitmap DisabledBitmap
			{
				set
				{
					disabledBitmap = value;
				}
				get
				{
					return disabledBitmap;
				}
			}

		#endregion properties

		#region constructurs
			
			/// <summary>
			/// Constructur.
			/// </summary>
			public FlatComboBoxApperance()
			{
			}

		#endregion constructors

		#endregion FlatComboBoxApperance
	}
}
