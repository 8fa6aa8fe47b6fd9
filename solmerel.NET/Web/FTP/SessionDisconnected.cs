namespace solmerel.NET.Web.FTP
{
	/// <summary>
	/// Session disconnected from the server state,
	/// Connect is the only valid operation.
	/// </summary>
	internal class SessionDisconnected : SessionState
	{
		internal SessionDisconnected(Session h)
		{
			// The standard FTP control port is used until Port is set.
			m_port = 21;
			m_host = h;
		}

		public override string Server
		{
			get {return m_server;}
			set {m_server = value;}
		}

		public override int Port
		{
			get {return m_port;}
			set {m_port = value;}
		}

		public override void Connect(string user, string pass)
		{
			// ControlChannel will check the validity of the
			// server and port.

			ControlChannel channel = new ControlChannel(m_host);
			
			channel.Server = m_server;
			channel.Port = m_port;
			
			// Make the initial control channel connection
			
			channel.Connect();
			
			// Login.
			
			try
			{
				// Send USER command add expect
				
				channel.FtpCommand("USER " + user); // may throw

				// PASS is sent only when the server answers USER with the waiting-for-password
				// code. A server that logs in on USER alone never receives it.
				if (channel.LastResponse.Code == FtpResponse.ResponseCode.UserAcceptedWaitingPass)
				{
					// Password need, send it along...
					
					channel.FtpCommand("PASS " + pass); // may throw
				}

				if (channel.LastResponse.Code != FtpResponse.ResponseCode.UserLoggedIn)
				{
					throw new FtpException("Failed to login.", channel.LastResponse);
				}

				// The state switches only after login succeeds. A failure in InitRootDirectory
				// still reaches the catch below.
				m_host.State = new SessionConnected(m_host, channel);

				// Get the initial directory from the server...

				((SessionConnected)m_host.State).InitRootDirectory();
			}
			catch
			{
				// The channel is closed on any failure, and the bare throw rethrows the original
				// exception with its stack trace.
				channel.Close();
				throw;
			}
		}

		private Session m_host;
		private string  m_server;
		private int     m_port;
	}
}
