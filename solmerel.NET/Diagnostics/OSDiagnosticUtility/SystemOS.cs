/*
 * Numbers the known Windows versions, and WinErr, with value zero, is the enum's default value.
 */
#region

using System.Management;

using solmerel.NET.Diagnostics.OSDiagnosticUtility;

#endregion

namespace solmerel.NET.Diagnostics.OSDiagnosticUtility
{
    // Known OS Versions
    public enum SystemOS
    {
        /// <summary>
        /// Explicit values keep existing numbers stable when members are added.
        /// </summary>
        WinErr = 0,
        Win95 = 1,
        Win98 = 2,
        WinME = 3,
        WinNT = 4,
        Win2K = 5,
        WinXP = 6,
        Win32s = 7,
        WinVista = 8,
        Win7 = 9,
    }
}
