using System.Resources;
using System.ComponentModel;
using solmerel.NET.Components.ImageButton;

namespace NorveBex.Controls.Forms.Style.Propertys.Button
{
	/// <summary>
	/// Provides access to embedded resources for StretchableHorizontalImageButtonDesigner.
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
			// Container registration means disposing the container disposes this component too.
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
		/// Nine keys: left, center and right for each of three states. The static Resources class
		/// names its properties without the Bitmap suffix yet reads these same keys.
		/// </summary>
		private void InitializeComponent()
		{
			var resourceManager = new ResourceManager(typeof (ResourcesManager));
			HoverCenterBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.HoverCenterBitmap")));
			HoverLeftBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.HoverLeftBitmap")));
			HoverRightBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.HoverRightBitmap")));
			NormalCenterBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.NormalCenterBitmap")));
			NormalLeftBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.NormalLeftBitmap")));
			NormalRightBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.NormalRightBitmap")));
			PressedCenterBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.PressedCenterBitmap")));
			PressedLeftBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.PressedLeftBitmap")));
			PressedRightBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.PressedRightBitmap")));
		}

		#endregion Methods
	}
}
