using System;
using System.Security.Cryptography;
using System.Text;

namespace solmerel.NET.Security
{
    /// <summary>
    /// Unique id of the machine: 32 hex characters, the MD5 of processor id, Windows install date
    /// and volume serial number.
    /// </summary>
    public static class UIDGenerator
    {
        private static string uid;

        public static string UID
        {
            get
            {
                if (uid == null)
                {
                    string source;
                    using (UniqueManagementInformation info = new UniqueManagementInformation())
                    {
                        source = valueOf(delegate { return info.ProcessorID; })
                            + valueOf(delegate { return info.WindowsInstallDate; })
                            + valueOf(delegate { return info.LogicalDiskID; });
                    }
                    using (MD5 md5 = MD5.Create())
                    {
                        StringBuilder sb = new StringBuilder(32);
                        foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(source)))
                            sb.Append(b.ToString("X2"));
                        uid = sb.ToString();
                    }
                }
                return uid;
            }
        }

        /// <summary>
        /// A value the management information can't give counts as empty.
        /// </summary>
        private static string valueOf(Func<string> read)
        {
            try
            {
                return read() ?? string.Empty;
            }
            catch (ApplicationException)
            {
                return string.Empty;
            }
        }
    }
}
