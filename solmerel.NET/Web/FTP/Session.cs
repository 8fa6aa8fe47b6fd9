#region

using System;

#endregion

namespace solmerel.NET.Web.FTP
{
	/// <summary>
	/// An FTP session; what it can do depends on its state (disconnected or connected).
	/// </summary>
	public class Session
	{
		public Session()
		{
			// Every operation goes to the current state object, and states replace one another
			// through State.
			m_state = new SessionDisconnected(this);
		}

		public event FtpFileEventHandler FileTransferProgress;

		internal SessionState State
		{
			get {return m_state;}
			set {m_state = value;}
		}

		public string Server
		{
			get {return m_state.Server;}
			set {m_state.Server = value;}
		}

		public int Port
		{
			get {return m_state.Port;}
			set {m_state.Port = value;}
		}

		public bool IsConnected
		{
			get {return m_state is SessionConnected;}
		}

		public FtpDirectory RootDirectory
		{
			get {return m_state.RootDirectory;}
		}

		public FtpDirectory CurrentDirectory
		{
			get {return m_state.CurrentDirectory;}
			set {m_state.CurrentDirectory = value;}
		}

		public void Connect(string user, string pass)
		{
			m_state.Connect(user, pass);
		}

		/// <summary>
		/// Stops a running transfer; the transferring thread ends in FtpUserAbortException.
		/// </summary>
		public void AbortTransfer()
		{
			// The flag is volatile because it is set from another thread and read by PutFile
			// before each block.
			m_aborted = true;
		}

		public void Close()
		{
			m_state.Close();
		}

		internal bool Aborted
		{
			get {return m_aborted;}
		}

		internal void OnFileTransferProgress(long total, long transfered)
		{
			// Handlers run on the thread doing the transfer.
			if(FileTransferProgress != null)
			{
				FileTransferProgress(this, new FtpFileTransferArgs(total, transfered));
			}
		}

		private SessionState m_state;
		private volatile bool m_aborted;
	}

	/// <summary>
	/// A state of the session; the base refuses every operation.
	/// </summary>
	internal abstract class SessionState
	{
		public abstract string Server { get; set; }
		public abstract int Port { get; set; }
		public abstract void Connect(string user, string pass);

		public virtual FtpDirectory RootDirectory
		{
			get {throw new InvalidOperationException("Not connected.");}
		}

		public virtual FtpDirectory CurrentDirectory
		{
			get {throw new InvalidOperationException("Not connected.");}
			set {throw new InvalidOperationException("Not connected.");}
		}

		public virtual void Close()
		{
		}
	}

	/// <summary>
	/// Session logged in on the server: directories can be walked and files transferred.
	/// </summary>
	internal class SessionConnected : SessionState
	{
		internal SessionConnected(Session h, ControlChannel channel)
		{
			m_host = h;
			m_channel = channel;
		}

		public override string Server
		{
			get {return m_channel.Server;}
			set {throw new InvalidOperationException("Connected.");}
		}

		public override int Port
		{
			get {return m_channel.Port;}
			set {throw new InvalidOperationException("Connected.");}
		}

		public override void Connect(string user, string pass)
		{
			throw new InvalidOperationException("Connected.");
		}

		/// <summary>
		/// RootDirectory and CurrentDirectory are null until this runs.
		/// </summary>
		internal void InitRootDirectory()
		{
			m_channel.FtpCommand("PWD");
			string msg = m_channel.LastResponse.Message;
			int start = msg.IndexOf('"');
			// The path is the text between the first two quotes of the PWD reply, as in 257 "/pub"
			// is current; with no quote it is "/".
			string path = start < 0 ? "/" : msg.Substring(start + 1, msg.IndexOf('"', start + 1) - start - 1);

			// This ensures exactly one trailing '/': "/pub" and "/pub/" both give "/pub/", and "/"
			// stays "/".
			m_root = new FtpDirectory(m_host, m_channel, path.TrimEnd('/') + "/");
			m_current = m_root;
		}

		public override FtpDirectory RootDirectory
		{
			get {return m_root;}
		}

		public override FtpDirectory CurrentDirectory
		{
			get {return m_current;}
			set
			{
				// m_current changes only once the CWD command has returned.
				m_channel.FtpCommand("CWD " + value.FullName);
				m_current = value;
			}
		}

		public override void Close()
		{
			// The state is swapped first, so the session counts as disconnected even if QUIT or
			// closing the channel fails.
			m_host.State = new SessionDisconnected(m_host);

			try
			{
				// Errors from QUIT are ignored so that the channel is still closed.
				m_channel.FtpCommand("QUIT");
			}
			catch {}

			m_channel.Close();
		}

		private Session m_host;
		private ControlChannel m_channel;
		private FtpDirectory m_root;
		private FtpDirectory m_current;
	}
}
