using System;

namespace solmerel.NET.Diagnostics.OSDiagnosticUtility
{
    /// <summary>
    /// Tells which of the known Windows versions the program runs on.
    /// </summary>
    public class OSInfo
    {
        private SystemOS osID;

        public OSInfo()
        {
            // Only the three platforms below set osID; others, and NT with a major version other
            // than 4 to 6, leave it at its default value.
            OperatingSystem os = Environment.OSVersion;
            Version v = os.Version;
            switch (os.Platform)
            {
                case PlatformID.Win32S:
                    osID = SystemOS.Win32s;
                    break;
                case PlatformID.Win32Windows:
                    // 4.0 is 95, 4.10 is 98, 4.90 is ME
                    osID = v.Minor == 0 ? SystemOS.Win95 : v.Minor == 10 ? SystemOS.Win98 : v.Minor == 90 ? SystemOS.WinME : SystemOS.WinErr;
                    break;
                case PlatformID.Win32NT:
                    if (v.Major == 4) osID = SystemOS.WinNT;
                    else if (v.Major == 5) osID = v.Minor == 0 ? SystemOS.Win2K : SystemOS.WinXP;
                    else if (v.Major == 6) osID = v.Minor == 0 ? SystemOS.WinVista : v.Minor == 1 ? SystemOS.Win7 : SystemOS.WinErr;
                    break;
            }
        }

        /// <summary> WinErr for a system that is none of the known ones</summary>
        public SystemOS OsID
        {
            get { return osID; }
        }

        public bool IsWin98
        {
            get { return osID == SystemOS.Win98; }
        }

        public bool IsWinME
        {
            get { return osID == SystemOS.WinME; }
        }

        public bool IsWinXP
        {
            get { return osID == SystemOS.WinXP; }
        }

        public bool IsWinVista
        {
            get { return osID == SystemOS.WinVista; }
        }
    }
}
