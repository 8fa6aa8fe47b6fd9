#region

using System;
using System.Security.Permissions;

#endregion

namespace solmerel.NET.Processing
{
    /// <summary>
    /// Specifies the Type of OyputRedirection to use.
    /// </summary>
    public enum OutPutRedirectType
    {
        /// <summary>
        /// Specifies the standart output stream to use.
        /// </summary>
        StandartOutPut = 0,
        /// <summary>
        /// Specifies the standart error stream to use.
        /// </summary>
        StandartError = 1,
    }
}
