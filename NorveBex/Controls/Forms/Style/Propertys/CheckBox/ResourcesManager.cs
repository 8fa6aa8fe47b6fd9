using System.Resources;
using System.ComponentModel;
using solmerel.NET.Components.CustomCheckBox;

namespace NorveBex.Controls.Forms.Style.Propertys.CheckBox
{
	/// <summary>
	/// Provides access to embedded resources for CustomCheckBoxDesigner.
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
			// Managed members are released only on the explicit Dispose path, never from a
			// finalizer.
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
		/// Twelve keys, checked, indeterminate and unchecked by four states each, are shared with
		/// the static Resources class. An absent key leaves that bitmap null.
		/// </summary>
		private void InitializeComponent()
		{
			var resourceManager = new ResourceManager(typeof (ResourcesManager));
			CheckedDisabledBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedDisabledBitmap")));
			CheckedHoverBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedHoverBitmap")));
			CheckedNormalBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedNormalBitmap")));
			CheckedPressedBitmap = ((System.Drawing.Bitmap) (resourceManager.GetObject("$this.CheckedPressedBitmap")));
			IndeterminateDisabledBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.IndeterminateDisabledBitmap")));
			IndeterminateHoverBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.IndeterminateHoverBitmap")));
			IndeterminateNormalBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.IndeterminateNormalBitmap")));
			IndeterminatePressedBitmap =
				((System.Drawing.Bitmap) (resourceManager.GetObject("$this.IndeterminatePressedBitmap")));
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
