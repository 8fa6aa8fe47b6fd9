#region


#endregion

namespace solmerel.NET.Web.FTP
{
    /// <summary>
    /// Describes the control channel of an FTP connection.
    /// </summary>
    public interface IControlChannel
    {
        /// <summary>
        /// Sends a raw command; the reply can then be read from LastResponse.
        /// </summary>
        void FtpCommand(string command);
        FtpResponse LastResponse { get; }
    }

    /// <summary>
    /// Describes the result of an asynchronous FTP operation.
    /// </summary>
    public interface IFtpAsyncResult
    {
        /// <summary>
        /// Success, aborted and failed each have their own flag.
        /// </summary>
        bool IsSuccess { get; }
        bool IsAborted { get; }
        bool IsFailed { get; }
        string Message { get; }
        FtpResponse.ResponseCode FtpResponseCode { get; }
    }

    /// <summary>
    /// Describes a file on the FTP-Server.
    /// </summary>
    public interface IFtpFile : IFtpItem
    {
        long Size { get; }
    }

    /// <summary>
    /// Describes a response from the FTP-Server.
    /// </summary>
    public interface IFtpResponse
    {
        string Message { get; }
        FtpResponse.ResponseCode Code { get; }
        /// <summary>
        /// False when the server reply code is not in ResponseCode.
        /// </summary>
        bool IsKnownResponse { get; }
    }
}
