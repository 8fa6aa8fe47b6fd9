namespace solmerel.NET.Compressing.Zip
{
	/// <summary>
	/// One entry of a zip archive read by <see cref="ZipReader"/>.
	/// </summary>
	public class ZipEntry
	{
		internal readonly ICSharpCode.SharpZipLib.Zip.ZipEntry entry;

		internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry entry)
		{
			this.entry = entry;
		}

		/// <summary> Path inside the archive, separated by '/'; directory names end in '/'</summary>
		public string Name
		{
			get { return this.entry.Name; }
		}

		public bool IsDirectory
		{
			get { return this.entry.IsDirectory; }
		}
	}
}
