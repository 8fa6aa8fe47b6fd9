using System.Drawing;
using System.ComponentModel;

namespace solmerel.NET.Components.CustomCheckBox
{
    #region solmerelCustomCheckBox_designer_CodeType

	/// <summary>
	/// Resource manager for the custom check box images.
	/// </summary>
	/// <exclude/>
	[DesignerCategoryAttribute("Code")] 
	public class ResourcesManagerBase : Component
	{

		#region ResourcesManagerBase

        #region variables

		/// <summary>
		/// Twelve images: normal, hover, pressed and disabled for each of the three check states.
		/// Any may be null; nothing here checks.
		/// </summary>
		private Bitmap uncheckedNormalBitmap;
		private Bitmap uncheckedHoverBitmap;
		private Bitmap uncheckedPressedBitmap;
		private Bitmap uncheckedDisabledBitmap;

		/// <summary>
		/// The same four visual states for the checked state; the properties below map one to one
		/// onto these fields, so keep the naming pattern.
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

#region uncheckedNormalBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the uncheckedNormalBitmap property
		/// </summary>
		public Bitmap UncheckedNormalBitmap {
			// Plain reference storage. Setting a new bitmap does not dispose the old one, and
			// disposing this Component leaves all twelve bitmaps alive, so whoever created them
			// must dispose them.
			get {return uncheckedNormalBitmap;}
			set {uncheckedNormalBitmap = value;}
		}
#endregion
		
#region uncheckedHoverBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the uncheckedHoverBitmap property
		/// </summary>
		public Bitmap UncheckedHoverBitmap {
			get {return uncheckedHoverBitmap;}
			set {uncheckedHoverBitmap = value;}
		}
#endregion
		
#region uncheckedPressedBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the uncheckedPressedBitmap property
		/// </summary>
		public Bitmap UncheckedPressedBitmap {
			get {return uncheckedPressedBitmap;}
			set {uncheckedPressedBitmap = value;}
		}
#endregion
		
#region uncheckedDisabledBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the uncheckedDisabledBitmap property
		/// </summary>
		public Bitmap UncheckedDisabledBitmap {
			get {return uncheckedDisabledBitmap;}
			set {uncheckedDisabledBitmap = value;}
		}
#endregion
		
#region checkedNormalBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the checkedNormalBitmap property
		/// </summary>
		public Bitmap CheckedNormalBitmap {
			get {return checkedNormalBitmap;}
			set {checkedNormalBitmap = value;}
		}
#endregion
		
#region checkedHoverBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the checkedHoverBitmap property
		/// </summary>
		public Bitmap CheckedHoverBitmap {
			get {return checkedHoverBitmap;}
			set {checkedHoverBitmap = value;}
		}
#endregion
		
#region checkedPressedBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the checkedPressedBitmap property
		/// </summary>
		public Bitmap CheckedPressedBitmap {
			get {return checkedPressedBitmap;}
			set {checkedPressedBitmap = value;}
		}
#endregion
		
#region checkedDisabledBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the checkedDisabledBitmap property
		/// </summary>
		public Bitmap CheckedDisabledBitmap {
			get {return checkedDisabledBitmap;}
			set {checkedDisabledBitmap = value;}
		}
#endregion
		
#region indeterminateNormalBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the indeterminateNormalBitmap property
		/// </summary>
		public Bitmap IndeterminateNormalBitmap {
			get {return indeterminateNormalBitmap;}
			set {indeterminateNormalBitmap = value;}
		}
#endregion
		
#region indeterminateHoverBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the indeterminateHoverBitmap property
		/// </summary>
		public Bitmap IndeterminateHoverBitmap {
			get {return indeterminateHoverBitmap;}
			set {indeterminateHoverBitmap = value;}
		}
#endregion
		
#region indeterminatePressedBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the indeterminatePressedBitmap property
		/// </summary>
		public Bitmap IndeterminatePressedBitmap {
			get {return indeterminatePressedBitmap;}
			set {indeterminatePressedBitmap = value;}
		}
#endregion
		
#region indeterminateDisabledBitmap Property
		/// <exclude/>
		/// <summary>
		/// Gets or sets the value of the indeterminateDisabledBitmap property
		/// </summary>
		public Bitmap IndeterminateDisabledBitmap {
			get {return indeterminateDisabledBitmap;}
			set {indeterminateDisabledBitmap = value;}
		}
#endregion

        #endregion properties

        #endregion ResourcesManagerBase

    }

    #endregion solmerelCustomCheckBox_designer_CodeType
}
