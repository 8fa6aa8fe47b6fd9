namespace NorveBex.Controls.Forms.Style.Propertys.CheckBox
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	public class Resources
	{
		#region Fields (2)

		private static global::System.Globalization.CultureInfo resourceCulture;
		private static global::System.Resources.ResourceManager resourceMan;

		#endregion Fields

		#region Constructors (1)

		/// <summary>
		///   Initializes a new instance of the Resources resource class.
		/// </summary>
		public Resources()
		{
		}

		#endregion Constructors

		#region Properties (14)

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap CheckedDisabledBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.CheckedDisabledBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap CheckedHoverBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.CheckedHoverBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap CheckedNormalBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.CheckedNormalBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap CheckedPressedBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.CheckedPressedBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap IndeterminateDisabledBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.IndeterminateDisabledBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap IndeterminateHoverBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.IndeterminateHoverBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap IndeterminateNormalBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.IndeterminateNormalBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap IndeterminatePressedBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.IndeterminatePressedBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap UncheckedDisabledBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.UncheckedDisabledBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap UncheckedHoverBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.UncheckedHoverBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap UncheckedNormalBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.UncheckedNormalBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap UncheckedPressedBitmap
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.UncheckedPressedBitmap", resourceCulture))); }
		}


		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		private static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					var temp = new global::System.Resources.ResourceManager(typeof (ResourcesManager).FullName, typeof (ResourcesManager).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		private static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		#endregion Properties
	}
}
