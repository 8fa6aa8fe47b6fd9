using System;

namespace NorveBex.Templates {
    /// <summary>
    /// Represents the type of a Web editor item; used to check information in resumes and video descriptions.
    /// </summary>
	public enum ItemType : byte {
        /// <summary>
        /// Specifies a single string item
        /// </summary>
		String = 1,
        /// <summary>
        /// Specifies a string list item
        /// </summary>
		StringList = 2,
        /// <summary>
        /// Specifies a web font item
        /// </summary>
		WebFont = 3,
        /// <summary>
        /// Specifies an HTML size item
        /// </summary>
		HTMLSize = 4,
        /// <summary>
        /// Specifies an HTML color item
        /// </summary>
		HTMLColor = 5
	}
}
