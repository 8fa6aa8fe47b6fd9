using System.Resources;
using System.ComponentModel;
using solmerel.NET.Components.CustomRadioButton;

namespace NorveBex.Controls.Forms.Style.Propertys.RadioButton
{
	/// <summary>
	/// Provides access to embedded resources for CustomRadioButtonDesigner.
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
			// Adding to the container makes the container dispose this component along with
			// itself.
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
		/// Keys must match those in the RadioButton Resources class, which reads this same resource
		/// set. An absent key gives null; a non-bitmap entry makes the cast throw.
		/// </summary>
		private void InitializeComponent()
		{
			var resourceManager = new ResourceManager(typeof (ResourcesManager));
			CheckedDisabledBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedDisabledBitmap")));
			CheckedHoverBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedHoverBitmap")));
			CheckedNormalBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedNormalBitmap")));
			CheckedPressedBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedPressedBitmap")));
			UncheckedDisabledBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.UncheckedDisabledBitmap")));
			UncheckedHoverBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.UncheckedHoverBitmap")));
			UncheckedNormalBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.UncheckedNormalBitmap")));
			UncheckedPressedBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.UncheckedPressedBitmap")));
		}

		#endregion Methods
	}
}
