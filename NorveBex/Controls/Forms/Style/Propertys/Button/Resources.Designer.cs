namespace NorveBex.Controls.Forms.Style.Propertys.Button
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

		#region Properties (11)

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap HoverCenter
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.HoverCenterBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap HoverLeft
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.HoverLeftBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap HoverRight
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.HoverRightBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap NormalCenter
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.NormalCenterBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap NormalLeft
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.NormalLeftBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap NormalRight
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.NormalRightBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PressedCenter
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.PressedCenterBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PressedLeft
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.PressedLeftBitmap", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PressedRight
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.PressedRightBitmap", resourceCulture))); }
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
