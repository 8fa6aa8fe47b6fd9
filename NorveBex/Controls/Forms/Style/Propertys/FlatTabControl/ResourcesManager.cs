using System.Resources;
using System.ComponentModel;
using solmerel.NET.Components.FlatTabControl;

namespace NorveBex.Controls.Forms.Style.Propertys.FlatTabControl
{
	/// <summary>
	/// Provides access to embedded resources for FlatTabControlDesigner.
	/// </summary>
	[DesignerCategory("Component")]
	internal class ResourcesManager : ResourcesManagerBase
	{
		#region Fields (1)

		private System.ComponentModel.Container components;

		#endregion Fields

		#region Constructors (2)

		/// <summary>
		/// Initializes a new instance of ResourcesManager.
		/// </summary>
		/// <param name="container"></param>
		public ResourcesManager(System.ComponentModel.IContainer container)
		{
			// Registering ties this component's disposal to the container.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of ResourcesManager.
		/// </summary>
		public ResourcesManager()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods (2)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Entries are cast to Image here, while the static Resources class casts the same keys to
		/// Bitmap, so each entry must be a Bitmap for both to succeed. A missing key gives null.
		/// </summary>
		private void InitializeComponent()
		{
			var resourceManager = new ResourceManager(typeof (ResourcesManager));
			TabImage = ((System.Drawing.Image) (resourceManager.GetObject("$this.TabImage")));
			TabPaneImage = ((System.Drawing.Image) (resourceManager.GetObject("$this.TabPaneImage")));
			TabPaneLeftImage = ((System.Drawing.Image) (resourceManager.GetObject("$this.TabPaneLeftImage")));
			TabPaneRightImage = ((System.Drawing.Image) (resourceManager.GetObject("$this.TabPaneRightImage")));
			TabSelectedImage = ((System.Drawing.Image) (resourceManager.GetObject("$this.TabSelectedImage")));
		}

		#endregion Methods
	}
}
