#region

using System;

#endregion

namespace solmerel.NET.Web.FTP
{
	/// <summary>
	/// A reply of the FTP-Server: its code and its text.
	/// </summary>
	public class FtpResponse : IFtpResponse
	{
		public enum ResponseCode
		{
			DataConnectionAlreadyOpen = 125,
			FileStatusOkOpeningData = 150,
			CommandOk = 200,
			ServiceReady = 220,
			ServiceClosing = 221,
			ClosingDataConnection = 226,
			EnteringPassiveMode = 227,
			UserLoggedIn = 230,
			FileActionOk = 250,
			PathnameCreated = 257,
			UserAcceptedWaitingPass = 331,
			NotLoggedIn = 530,
			FileUnavailable = 550,
		}

		internal FtpResponse(int code, string message)
		{
			m_code = (ResponseCode)code;
			m_message = message;
		}

		public string Message
		{
			get {return m_message;}
		}

		public ResponseCode Code
		{
			get {return m_code;}
		}

		public bool IsKnownResponse
		{
			get {return Enum.IsDefined(typeof(ResponseCode), m_code);}
		}

		private ResponseCode m_code;
		private string m_message;
	}

	/// <summary>
	/// An FTP operation failed; ResponseMessage is the server's reply.
	/// </summary>
	public class FtpException : Exception
	{
		public FtpException(string message, FtpResponse response) : base(message)
		{
			m_response = response;
		}

		public string ResponseMessage
		{
			get {return m_response != null ? m_response.Message : Message;}
		}

		private FtpResponse m_response;
	}

	/// <summary>
	/// A transfer was stopped by Session.AbortTransfer.
	/// </summary>
	public class FtpUserAbortException : Exception
	{
		public FtpUserAbortException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// The reply that belongs to an FtpResponseEventHandler.
	/// </summary>
	public class FtpResponseEventArgs : EventArgs
	{
		public FtpResponseEventArgs(FtpResponse response)
		{
			Response = response;
		}

		public readonly FtpResponse Response;
	}

	/// <summary>
	/// The command that belongs to an FtpCommandEventHandler.
	/// </summary>
	public class FtpCommandEventArgs : EventArgs
	{
		public FtpCommandEventArgs(string command)
		{
			Command = command;
		}

		public readonly string Command;
	}
}
