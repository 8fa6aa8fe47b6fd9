namespace NorveBex.Templates {
    /// <summary>
    /// Enums for processing resume and video content
    /// </summary>
	public enum ContentEnum : byte {
        /// <summary>
        /// Specifies to replace the resume's language
        /// </summary>
		RESUME_LANGUAGE = 1,
        /// <summary>
        /// Specifies to replace the title
        /// </summary>
		RESUME_TITLE = 2,
        /// <summary>
        /// Specifies to replace the filename
        /// </summary>
		RESUME_FILENAME = 3,
        /// <summary>
        /// Specifies to replace the document type
        /// </summary>
        RESUME_DOCUMENT_TYPE = 4,
        /// <summary>
        /// Specifies to replace the resume's video count
        /// </summary>
		RESUME_VIDEOS_COUNT = 5,
        /// <summary>
        /// Members are numbered from 1 with no zero member, so default(ContentEnum) matches none of
        /// them. Keep the explicit values when adding or reordering, since the underlying byte
        /// value is what identifies each member.
        /// </summary>
        LASTN_TEXT = 6,
        /// <summary>
        /// Specifies to replace the resume owner's name
        /// </summary>
        NAME_TEXT = 7,
        /// <summary>
        /// Specifies to replace the current video's filename
        /// </summary>
		VIDEO_FILENAME = 8,
        /// <summary>
        /// Specifies to replace all video links
        /// </summary>
		VIDEO_LINKS = 9,
        /// <summary>
        /// Specifies to replace all attachment links
        /// </summary>
		ATTACHMENT_LINKS = 10,
        /// <summary>
        /// Specifies to replace the video player's name
        /// </summary>
		PLAYER_NAME = 11
	}
}
