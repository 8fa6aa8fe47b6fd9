namespace solmerel.NET.Components.WindowsUI
{
    /// <summary>
    /// Ordinals of today's Windows messages.
    /// </summary>
    public enum WindowMessages
    {
        /// <summary>
        /// The system-menu command message number as Windows defines it.
        /// </summary>
        wmSysCommand = 0x0112,
    }

    /// <summary>
    /// Menu item Flags for AppendMenu or InsertMenu calls.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.MenuItem">.MenuItem control</seealso>
    public enum ItemFlags
    {
        /// <summary>
        /// Several members are zero, so they cannot be told apart from each other by value.
        /// </summary>
        mfString = 0,
        mfUnchecked = 0x0000000,
        mfDisabled = 0x0000002,
        mfGrayed = 0x0000001,
        mfChecked = 0x0000008,
        mfPopup = 0x0000010,
        mfBarBreak = 0x0000020,
        mfBreak = 0x0000040,

        /// <summary>
        /// Chooses whether the item argument is a position or a command ID.
        /// </summary>
        mfByPosition = 0x00000400,
        mfByCommand = 0x0000000,
        mfSeparator = 0x00000800,
    }
}
