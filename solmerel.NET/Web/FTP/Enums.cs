namespace solmerel.NET.Web.FTP
{
    /// <summary>
    /// Specifies the direction of a file transfer.
    /// </summary>
    public enum TransferDirection
    {
        Upload = 0,
        Download = 1,
    }

    /// <summary>
    /// Specifies the mode of a file transfer.
    /// </summary>
    public enum TransferMode
    {
        /// <summary>
        /// Unknown is for a mode that is neither ASCII nor binary.
        /// </summary>
        Ascii = 0,
        Binary = 1,
        Unknown = 2,
    }
}
