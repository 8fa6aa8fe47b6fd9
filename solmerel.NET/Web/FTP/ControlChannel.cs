#region

using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

#endregion

namespace solmerel.NET.Web.FTP
{
	/// <summary>
	/// The control connection of a session: sends commands and reads the replies.
	/// </summary>
	internal class ControlChannel : IControlChannel
	{
		internal ControlChannel(Session h)
		{
			m_host = h;
		}

		public string Server
		{
			get {return m_server;}
			set {m_server = value;}
		}

		public int Port
		{
			get {return m_port;}
			set {m_port = value;}
		}

		public FtpResponse LastResponse
		{
			get {return m_response;}
		}

		public void Connect()
		{
			m_client = new TcpClient(m_server, m_port);
			m_reader = new StreamReader(m_client.GetStream(), Encoding.Default);
			readResponse();
		}

		/// <summary>
		/// Sends a command and reads its reply; a reply of 400 or more throws FtpException.
		/// </summary>
		public void FtpCommand(string command)
		{
			step(delegate
			{
				m_command = command;
				byte[] line = Encoding.Default.GetBytes(command + "\r\n");
				m_client.GetStream().Write(line, 0, line.Length);
				readResponse();
			});
		}

		/// <summary>
		/// Reads a further reply of the same command, as the end of a data transfer.
		/// </summary>
		internal void ReadResponse()
		{
			step(readResponse);
		}

		/// <summary>
		/// After Session.AbortTransfer, a step that has not begun, or that fails because the session
		/// was closed meanwhile, ends in FtpUserAbortException, named by the path of the last command.
		/// </summary>
		private void step(Action action)
		{
			try
			{
				if(!m_host.Aborted)
				{
					action();
					return;
				}
			}
			catch(Exception) when (m_host.Aborted)
			{
			}
			throw new FtpUserAbortException(m_command.Substring(m_command.IndexOf(' ') + 1));
		}

		/// <summary>
		/// Opens the data connection of the next command in passive mode.
		/// </summary>
		internal TcpClient OpenDataChannel()
		{
			FtpCommand("PASV");
			string msg = m_response.Message;
			string[] n = msg.Substring(msg.IndexOf('(') + 1, msg.IndexOf(')') - msg.IndexOf('(') - 1).Split(',');

			return new TcpClient(string.Join(".", n, 0, 4), int.Parse(n[4]) * 256 + int.Parse(n[5]));
		}

		public void Close()
		{
			if(m_client != null)
			{
				m_client.Close();
				m_client = null;
			}
		}

		private void readResponse()
		{
			// A multi-line reply ("123-…") ends with the line that starts with the same code and a blank.
			string line = m_reader.ReadLine();
			if(line == null || line.Length < 3)
			{
				throw new FtpException("Connection closed by the server.", null);
			}

			StringBuilder msg = new StringBuilder(line);
			if(line.Length > 3 && line[3] == '-')
			{
				string end = line.Substring(0, 3) + " ";
				do
				{
					line = m_reader.ReadLine();
					msg.Append(Environment.NewLine).Append(line);
				}
				while(line != null && !line.StartsWith(end));
			}

			m_response = new FtpResponse(int.Parse(msg.ToString(0, 3)), msg.ToString());

			if((int)m_response.Code >= 400)
			{
				throw new FtpException(m_response.Message, m_response);
			}
		}

		private Session m_host;
		private string m_command = string.Empty;
		private string m_server;
		private int m_port;
		private TcpClient m_client;
		private StreamReader m_reader;
		private FtpResponse m_response;
	}
}
