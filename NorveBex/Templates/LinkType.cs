namespace NorveBex.Templates {
    /// <summary>
    /// Represents the type of the current link in resumes and video descriptions.
    /// </summary>
	public enum LinkType : byte {
        /// <summary>
        /// Specifies that the current link is an attachment
        /// </summary>
		ATTACHMENT = 1,
        /// <summary>
        /// Specifies that the current link is a video
        /// </summary>
		VIDEO = 2
	}
}
