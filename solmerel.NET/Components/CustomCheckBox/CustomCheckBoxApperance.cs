using System.Windows.Forms;
using System.Drawing;

namespace solmerel.NET.Components.CustomCheckBox
{
	/// <summary>
	/// Holds the images for the states of a custom check box.
	/// </summary>
	public class CustomCheckBoxApperance
	{

		#region CustomCheckBoxApperance

			#region variables

				/// <summary>
				/// Same twelve-image layout as ResourcesManagerBase, but a plain class rather than
				/// a Component, so it cannot be placed on a design surface.
				/// </summary>
				private Bitmap uncheckedNormalBitmap;
				private Bitmap uncheckedHoverBitmap;
				private Bitmap uncheckedPressedBitmap;
				private Bitmap uncheckedDisabledBitmap;

				/// <summary>
				/// The four visual states again for the checked state; keep the order and naming in
				/// step with the unchecked and indeterminate groups.
				/// </summary>
				private Bitmap checkedNormalBitmap;
				private Bitmap checkedHoverBitmap;
				private Bitmap checkedPressedBitmap;
				private Bitmap checkedDisabledBitmap;

				/// <summary>
				/// Images for the indeterminate check state.
				/// </summary>
				private Bitmap indeterminateNormalBitmap;
				private Bitmap indeterminateHoverBitmap;
				private Bitmap indeterminatePressedBitmap;
				private Bitmap indeterminateDisabledBitmap;

			#endregion variables

			#region properties

					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the uncheckedNormalBitmap property
					/// </summary>
					public Bitmap UncheckedNormalBitmap 
					{
						// Setters only swap references. The old bitmap is not disposed, and the
						// caller keeps ownership of every Bitmap stored here.
						get {return uncheckedNormalBitmap;}
						set {uncheckedNormalBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the uncheckedHoverBitmap property
					/// </summary>
					public Bitmap UncheckedHoverBitmap 
					{
						get {return uncheckedHoverBitmap;}
						set {uncheckedHoverBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the uncheckedPressedBitmap property
					/// </summary>
					public Bitmap UncheckedPressedBitmap {
						get {return uncheckedPressedBitmap;}
						set {uncheckedPressedBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the uncheckedDisabledBitmap property
					/// </summary>
					public Bitmap UncheckedDisabledBitmap 
					{
						get {return uncheckedDisabledBitmap;}
						set {uncheckedDisabledBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the checkedNormalBitmap property
					/// </summary>
					public Bitmap CheckedNormalBitmap 
					{
						get {return checkedNormalBitmap;}
						set {checkedNormalBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the checkedHoverBitmap property
					/// </summary>
					public Bitmap CheckedHoverBitmap 
					{
						get {return checkedHoverBitmap;}
						set {checkedHoverBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the checkedPressedBitmap property
					/// </summary>
					public Bitmap CheckedPressedBitmap 
					{
						get {return checkedPressedBitmap;}
						set {checkedPressedBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the checkedDisabledBitmap property
					/// </summary>
					public Bitmap CheckedDisabledBitmap 
					{
						get {return checkedDisabledBitmap;}
						set {checkedDisabledBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the indeterminateNormalBitmap property
					/// </summary>
					public Bitmap IndeterminateNormalBitmap {
						get {return indeterminateNormalBitmap;}
						set {indeterminateNormalBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the indeterminateHoverBitmap property
					/// </summary>
					public Bitmap IndeterminateHoverBitmap {
						get {return indeterminateHoverBitmap;}
						set {indeterminateHoverBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the indeterminatePressedBitmap property
					/// </summary>
					public Bitmap IndeterminatePressedBitmap {
						get {return indeterminatePressedBitmap;}
						set {indeterminatePressedBitmap = value;}
					}
			
					/// <exclude/>
					/// <summary>
					/// Gets or sets the value of the indeterminateDisabledBitmap property
					/// </summary>
					public Bitmap IndeterminateDisabledBitmap {
						get {return indeterminateDisabledBitmap;}
						set {indeterminateDisabledBitmap = value;}
					}

			#endregion properties

			#region constructors
		
				/// <summary>
				/// Constructor.
				/// </summary>
				public CustomCheckBoxApperance()
				{
				}

  			#endregion constructors

  		#endregion CustomCheckBoxApperance
	}
}
