#region


#endregion

namespace solmerel.NET.Web.FTP
{
    /// <summary>
    /// Delegates a response from the FTP-Server.
    /// </summary>
    public delegate void FtpResponseEventHandler(object sender, FtpResponseEventArgs args);
    /// <summary>
    /// Delegates the progress of a file transfer.
    /// </summary>
    public delegate void FtpFileEventHandler(object sender, IFtpFileTransferArgs args);
    /// <summary>
    /// Raised for a command sent on the control channel.
    /// </summary>
    public delegate void FtpCommandEventHandler(object sender, FtpCommandEventArgs args);
}
