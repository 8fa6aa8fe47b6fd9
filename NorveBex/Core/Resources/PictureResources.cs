using System.Drawing;
using System.Resources;

namespace NorveBex.Core.Resources
{
	/// <summary>
	/// Bilder des Programms (PictureResources.resx).
	/// </summary>
	public sealed class PictureResources
	{
		private static readonly PictureResources manager = new PictureResources();
		private readonly ResourceManager resourceManager = new ResourceManager(typeof(PictureResources));

		private PictureResources()
		{
		}

		public static PictureResources Manager
		{
			get { return manager; }
		}

		public static Image MoreTemplates
		{
			get { return manager.GetBitmap("MoreTemplates"); }
		}

		/// <summary>
		/// Liefert das Bild zum Namen, z.B. "CountDown_3".
		/// </summary>
		public Bitmap GetBitmap(string name)
		{
			return (Bitmap)resourceManager.GetObject(name);
		}
	}
}
