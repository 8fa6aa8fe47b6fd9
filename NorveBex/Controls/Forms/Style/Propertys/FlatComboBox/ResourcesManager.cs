using System.Resources;
using System.ComponentModel;
using solmerel.NET.Components.FlatComboBox;

namespace NorveBex.Controls.Forms.Style.Propertys.FlatComboBox
{
	/// <summary>
	/// Provides access to embedded resources for FlatComboBoxDesigner.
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
			// Registering first ties this component's lifetime to the container, so disposing the
			// container disposes it too.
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
		/// Reads the resource set named after this type. The static Resources class reads the same
		/// "$this.*" keys, so renames must match in both. A missing key leaves that bitmap null.
		/// </summary>
		private void InitializeComponent()
		{
			var resourceManager = new ResourceManager(typeof (ResourcesManager));
			DisabledBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.DisabledBitmap")));
			HoverBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.HoverBitmap")));
			NormalBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.NormalBitmap")));
			PressedBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.PressedBitmap")));
		}

		#endregion Methods
	}
}
