namespace NorveBex.Controls.Forms.Style.Propertys.FlatTabControl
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

		#region Properties (7)

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap TabImage
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.TabImage", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap TabPaneImage
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.TabPaneImage", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap TabPaneLeftImage
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.TabPaneLeftImage", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap TabPaneRightImage
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.TabPaneRightImage", resourceCulture))); }
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap TabSelectedImage
		{
			get { return ((global::System.Drawing.Bitmap) (ResourceManager.GetObject("$this.TabSelectedImage", resourceCulture))); }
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
