#region

using System;
using System.Collections.Generic;

#endregion

namespace solmerel.NET.Configuration
{
    /// <summary>
    /// Enum zum Anlegen von AppConfig-Konfigurations-Sektionen mit Dictionary oder Zugriff auf Element-Ebene
    /// </summary>
    public enum AppConfigSectionHandlerType
    {
        /// <summary>
        /// SingleTag keeps values as attributes of the section element; Dictionary keeps them as
        /// add elements with key and value.
        /// </summary>
        SingleTag        = 1,
        Dictionary        = 2
    }
}
