#region

using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;

#endregion

namespace solmerel.NET.Web.FTP
{
	public interface IFtpItem
	{
		string Name { get; }
		string FullName { get; }
	}

	public interface IFtpFileTransferArgs
	{
		long TotalBytes { get; }
		long TotalBytesTransfered { get; }
	}

	internal class FtpFileTransferArgs : IFtpFileTransferArgs
	{
		internal FtpFileTransferArgs(long total, long transfered)
		{
			m_total = total;
			m_transfered = transfered;
		}

		public long TotalBytes
		{
			get {return m_total;}
		}

		public long TotalBytesTransfered
		{
			get {return m_transfered;}
		}

		private long m_total;
		private long m_transfered;
	}

	/// <summary>
	/// A file on the FTP-Server.
	/// </summary>
	public class FtpFile : IFtpFile
	{
		internal FtpFile(FtpDirectory parent, ItemInfo info)
		{
			m_name = info.name;
			// The parent's FullName ends with '/': "/pub/" and "a.txt" give "/pub/a.txt".
			m_fullName = parent.FullName + info.name;
			m_size = info.size;
		}

		public string Name
		{
			get {return m_name;}
		}

		public string FullName
		{
			get {return m_fullName;}
		}

		public long Size
		{
			get {return m_size;}
		}

		private string m_name;
		private string m_fullName;
		private long m_size;
	}

	/// <summary>
	/// The files of a directory, as a VB collection with one-based indexes.
	/// </summary>
	public class FtpFileCollection : IVBCollection, IEnumerable
	{
		public object Item(ref object Index)
		{
			// One-based: index 1 is the first file, and 0 throws ArgumentOutOfRangeException.
			return m_files[(int)Index - 1];
		}

		public void Add(ref object Item, ref object Key, ref object Before, ref object After)
		{
			// Key, Before and After are ignored; items are always appended.
			m_files.Add(Item);
		}

		public int Count()
		{
			return m_files.Count;
		}

		public void Remove(ref object Index)
		{
			m_files.RemoveAt((int)Index - 1);
		}

		public object NewEnum()
		{
			return m_files.GetEnumerator();
		}

		public IEnumerator GetEnumerator()
		{
			return m_files.GetEnumerator();
		}

		private ArrayList m_files = new ArrayList();
	}

	/// <summary>
	/// A directory on the FTP-Server; FullName ends with '/'.
	/// </summary>
	public class FtpDirectory : IFtpItem
	{
		internal FtpDirectory(Session host, ControlChannel channel, string fullName)
		{
			m_host = host;
			m_channel = channel;
			m_fullName = fullName;
		}

		public string Name
		{
			// The trailing '/' is trimmed first, or GetFileName would return "". "/pub/docs/"
			// gives "docs".
			get {return Path.GetFileName(m_fullName.TrimEnd('/'));}
		}

		public string FullName
		{
			get {return m_fullName;}
		}

		/// <summary>
		/// The files of the directory as the server lists them now.
		/// </summary>
		public FtpFileCollection Files
		{
			get
			{
				FtpFileCollection files = new FtpFileCollection();
				// Every read of Files sends a new LIST to the server.
				foreach(ItemInfo info in list())
				{
					if(!info.isDirectory)
					{
						object file = new FtpFile(this, info), none = null;
						files.Add(ref file, ref none, ref none, ref none);
					}
				}
				return files;
			}
		}

		public void RemoveFile(string name)
		{
			m_channel.FtpCommand("DELE " + m_fullName + name);
		}

		/// <summary>
		/// The subdirectory of that name, or null; nothing is created.
		/// </summary>
		public FtpDirectory FindSubdirectory(string name)
		{
			foreach(ItemInfo info in list())
			{
				// Names are compared case-sensitively.
				if(info.isDirectory && info.name == name)
				{
					return new FtpDirectory(m_host, m_channel, m_fullName + name + "/");
				}
			}
			return null;
		}

		public FtpDirectory CheckExistsSubdir(string name)
		{
			return FindSubdirectory(name);
		}

		public FtpDirectory AddSubdir(string name)
		{
			m_channel.FtpCommand("MKD " + m_fullName + name);
			return new FtpDirectory(m_host, m_channel, m_fullName + name + "/");
		}

		public void PutFile(string localFile)
		{
			PutFile(localFile, Path.GetFileName(localFile));
		}

		/// <summary>
		/// Uploads a local file under the given name, raising FileTransferProgress as it goes.
		/// </summary>
		public void PutFile(string localFile, string remoteName)
		{
			// Binary mode, so the file's bytes are sent unchanged.
			m_channel.FtpCommand("TYPE I");

			using(FileStream input = File.OpenRead(localFile))
			using(TcpClient data = m_channel.OpenDataChannel())
			{
				m_channel.FtpCommand("STOR " + m_fullName + remoteName);

				NetworkStream output = data.GetStream();
				byte[] buffer = new byte[8192];
				long done = 0;
				int read;

				try
				{
					while((read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						if(m_host.Aborted)
						{
							throw new FtpUserAbortException(remoteName);
						}
						output.Write(buffer, 0, read);
						done += read;
						// Progress is raised after each block of at most 8192 bytes, against the
						// local file's length.
						m_host.OnFileTransferProgress(input.Length, done);
					}
				}
				catch(IOException) when (m_host.Aborted)
				{
					throw new FtpUserAbortException(remoteName);
				}
			}

			// This is read after the using has closed the data connection, since the server sends
			// its completion reply for STOR only once that connection is closed.
			m_channel.ReadResponse();
		}

		/// <summary>
		/// Reads the directory's LIST in the Unix form ("drwxr-xr-x 1 user group 4096 Jan 1 12:00 name").
		/// </summary>
		private ArrayList list()
		{
			ArrayList items = new ArrayList();
			string listing;

			// ASCII mode for the text listing.
			m_channel.FtpCommand("TYPE A");
			using(TcpClient data = m_channel.OpenDataChannel())
			{
				m_channel.FtpCommand("LIST " + m_fullName);
				listing = new StreamReader(data.GetStream()).ReadToEnd();
			}
			m_channel.ReadResponse();

			foreach(string line in listing.Split(new char[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries))
			{
				// At most 9 fields, so a name with spaces stays whole in f[8]. Lines with fewer
				// fields, such as "total 8", get "." and are skipped.
				string[] f = line.Split(new char[] {' '}, 9, StringSplitOptions.RemoveEmptyEntries);
				string name = f.Length < 9 ? "." : f[8].TrimStart();
				if(name == "." || name == "..")
				{
					continue;
				}

				ItemInfo info = new ItemInfo();
				info.Init();
				info.permission = f[0];
				// Only a 'd' marks a directory; links and other entries count as files.
				info.isDirectory = f[0][0] == 'd';
				// f[4] is the size column; a value that is not a number throws FormatException.
				info.size = long.Parse(f[4]);
				info.name = name;
				info.fullPath = m_fullName + name;
				items.Add(info);
			}
			return items;
		}

		private Session m_host;
		private ControlChannel m_channel;
		private string m_fullName;
	}
}
