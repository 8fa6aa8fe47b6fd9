using System;
using System.IO;
using SharpZip = ICSharpCode.SharpZipLib.Zip;

namespace solmerel.NET.Compressing.Zip
{
	/// <summary>
	/// Walks the entries of a zip archive in archive order and reads the current one.
	/// </summary>
	public class ZipReader : IDisposable
	{
		private SharpZip.ZipFile zipFile;
		private ZipEntryCollection entries = new ZipEntryCollection();
		private int index = -1;
		private Stream entryStream;

		public ZipReader(string fileName)
		{
			this.zipFile = new SharpZip.ZipFile(fileName);
			foreach (SharpZip.ZipEntry e in this.zipFile)
				this.entries.Add(new ZipEntry(e));
		}

		public ZipEntryCollection Entries
		{
			get { return this.entries; }
		}

		public ZipEntry Current
		{
			get { return this.entries[this.index]; }
		}

		public bool MoveNext()
		{
			this.closeEntry();
			if (this.index + 1 >= this.entries.Count)
				return false;
			this.index++;
			return true;
		}

		/// <summary> Back to before the first entry</summary>
		public void Reset()
		{
			this.closeEntry();
			this.index = -1;
		}

		/// <summary>
		/// Reads decompressed data of the current entry; 0 at its end.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (this.entryStream == null)
				this.entryStream = this.zipFile.GetInputStream(this.Current.entry);
			return this.entryStream.Read(buffer, offset, count);
		}

		private void closeEntry()
		{
			if (this.entryStream != null)
				this.entryStream.Close();
			this.entryStream = null;
		}

		public void Dispose()
		{
			this.closeEntry();
			this.zipFile.Close();
		}
	}
}
