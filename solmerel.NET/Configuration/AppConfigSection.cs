using System.Collections;

namespace solmerel.NET.Configuration
{
    /// <summary>
    /// Represents a section in the application configuration file.
    /// </summary>
    public class AppConfigSection
    {
        #region variables

        private readonly string sectionName;
        private readonly AppConfigSectionHandlerType sectionHandlerType;
        private string[] keys;

        #endregion variables

        #region Properties

        public string SectionName
        {
            get { return sectionName; }
        }

        /// <summary>
        /// Gets the AppConfigSection type name.
        /// </summary>
        public string SectionTypeName
        {
            get
            {
                switch (sectionHandlerType)
                {
                    // default(AppConfigSectionHandlerType) is the value 0, even if no member is
                    // declared as 0; that handler type gets no type name.
                    case default(AppConfigSectionHandlerType):
                        return string.Empty;
                        
                    default:
                        // The name is built from the enum member name: a member X gives
                        // "System.Configuration.XSectionHandler". Renaming a member changes the
                        // emitted type name.
                        return "System.Configuration." + sectionHandlerType.ToString() + "SectionHandler";
                }
            }
        }

        /// <summary>
        /// Gets the section type of the application config file.
        /// </summary>
        public AppConfigSectionHandlerType SectionHandlerType
        {
            get
            {
                return sectionHandlerType;
            }
        }

        /// <summary>
        /// Sets the keys.
        /// </summary>
        public string[] Keys
        {
            set
            {
                // Replaces the array reference; enumerators already handed out keep walking the
                // old array.
                keys = value;
            }
        }
        /// <summary>
        /// Gets an enumerator over the keys.
        /// </summary>
        /// <returns>The key enumerator.</returns>
        public IEnumerator KeyIterator
        {
            get
            {
                // The enumerator reads the array live, so SetKey changes made during enumeration
                // are seen.
                return keys.GetEnumerator();
            }
        }

        #endregion Properties

        #region methodes

        /// <summary>
        /// Gets the key by integer.
        /// </summary>
        /// <param name="Index">The key index.</param>
        /// <returns>The key, or null if the index is out of range.</returns>
        public string GetKey(int Index)
        {
            // With no keys, or an index past the end, null is returned instead of throwing.
            if (keys != null && Index < keys.Length)
            {
                return keys[Index];
            }
            return null;
        }

        /// <summary>
        /// Sets the key by integer.
        /// </summary>
        /// <param name="Index">The key index.</param>
        /// <param name="Value">The value to set.</param>
        public void SetKey(int Index, string Value)
        {
            // Writes past the end, or with no keys, are dropped silently; the array never grows.
            if (keys != null && Index < keys.Length)
            {
                keys[Index] = Value;
            }
        }

        ///<summary>
        ///Gets the value of the registered key.
        ///</summary>
        ///<param name="key">The key to search for.</param>
        ///<param name="defaultValue">A default value to return if the key could not found.</param>
        ///<returns>The value of the key</returns>
        public string GetValue(string key, string defaultValue)
        {
            return AppConfigAccess.GetStringConfigValue(this, key, defaultValue);
        }

        ///<summary>
        ///Sets the value of the registered key.
        ///</summary>
        ///<param name="key">The key to search for.</param>
        ///<param name="value">The value to set @ key.</param>
        public void SetValue(string key, string value)
        {
            AppConfigAccess.SetStringConfigValue(this, key, value);
        }

        #endregion methodes

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sectionName">The section name.</param>
        /// <param name="sectionHandlerType">The handler type of the section.</param>
        /// <param name="keys">The keys to register a section.</param>
        public AppConfigSection(string sectionName, AppConfigSectionHandlerType sectionHandlerType, string[] keys)
        {
            this.sectionName = sectionName;
            this.sectionHandlerType = sectionHandlerType;
            // The caller's array is kept, not copied, so SetKey writes through to it and the
            // caller's later changes show up here.
            this.keys = keys;
        }

        #endregion constructor
    }
}
