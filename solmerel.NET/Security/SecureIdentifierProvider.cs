using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Security.Principal;

using System.Diagnostics;

namespace solmerel.NET.Security
{
    /// <summary>
    /// Provides Sid and FullUserName of current user.
    /// </summary>
    public class SecureIdentifierProvider
    {
        #region constants

        /// <summary>
        /// Byte array for converting "ObjectSid".
        /// </summary>
        private static byte[] objectSidByteArray = new byte[]{111,98,106,101,99,116,83,105,100};

        /// <summary>
        /// Byte array for converting "WinNT://".
        /// </summary>
        private static byte[] winNTByteArray = new byte[]{87,105,110,78,84,58,47,47};

        #endregion constants
        
        #region types

        /// <summary>
        /// Represents the domain and account name.
        /// </summary>
        public struct CallerName
        {
            /// <summary>
            /// Domain part of the current user.
            /// </summary>
            public string Domain;
            /// <summary>
            /// Account part of the current user.
            /// </summary>
            public string Name;

            /// <summary>
            /// Creates a new instance of the structure.
            /// </summary>
            /// <param name="domain">Specifies the domain name for the current user.</param>
            /// <param name="name">Specifies the account name for the current user.</param>
            public CallerName(string domain, string name)
            {
                this.Domain = domain;
                this.Name = name;
            }
        }

        #endregion types

        #region DLL Imports

        /// <summary>
        /// Converts binary sid into string representation.
        /// </summary>
        /// <param name="pSID">The sid.</param>
        /// <param name="ptrSid">A pointer to the string representation.</param>
        /// <returns>Ture if succeeded; otherwise false.</returns>
        [DllImport("advapi32", CharSet=CharSet.Auto, SetLastError=true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ConvertSidToStringSid([In, MarshalAs(UnmanagedType.LPArray)] byte[] pSID, out IntPtr ptrSid);

        /// <summary>
        /// Frees the specified memory.
        /// </summary>
        /// <param name="hMem">A handle to the memory.</param>
        /// <returns>On success, this function returns NULL. On failure, the return value is equal to a handle to the local memory object.</returns>
        [DllImport("kernel32.dll", SetLastError=true)]
        private static extern IntPtr LocalFree([In] IntPtr hMem);

        #endregion DLL Imports

        #region static methodes

        /// <summary>
        /// Gets the domain and account name of the current user.
        /// </summary>
        /// <returns>Contains domain and account name.</returns>        
        /// <exception cref="System.Exception">If the current user is not authenticated.</exception>
        public static CallerName GetCallerName()
        {
            // WindowsIdentity.GetCurrent uses the thread token when impersonating, so the result
            // follows an impersonated account.
            WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());

            if (wp.Identity == null)
            {
                throw new Exception("The current user is not authenticated.");
            }

            string FullName = wp.Identity.Name;
            // The Identity.Name property returns "DOMAIN\NAME" for domain users or
            // "HOSTNAME\Name" for users on the host.
            // If Windows is started with MSLoginUI the name has the format "name@hostname"

            //if the name is !NOT! separated by '\' when logged in as domain user
            int pos = FullName.IndexOf('\\');

            // A backslash takes priority; '@' is searched only when no backslash exists.
            if (pos == -1)
            {
                //search '@' 
                pos = FullName.IndexOf('@');
                if (pos != -1)
                {
                    return new CallerName(FullName.Substring(pos+1), FullName.Substring(0, pos));
                }
            }

            if (pos != -1)
            {
                //search for domain first 
                return new CallerName(FullName.Substring(0, pos), FullName.Substring(pos+1));
            }
            else
            {
                //could not find domain seperator, so its likly that user logged
                // in as "local" user
                return new CallerName(Environment.MachineName, FullName);
            }
        }

        /// <summary>
        /// Returns the fullname of the current user by reading it from the directory service.
        /// </summary>
        /// <returns>The fullname of the current user or empty <see cref="System.String"/> on failure.</returns>
        public static string GetFullUserName()
        {
            string fullUserName = string.Empty;
            CallerName callerName = GetCallerName();

            DirectoryEntry entry = null;
            try
            {
                // The path is the prefix from winNTByteArray followed by "Domain/Name", for
                // example prefix + "CORP/user1".
                entry = new DirectoryEntry(convertToString(winNTByteArray) + callerName.Domain + "/" + callerName.Name);
                PropertyCollection properties = entry.Properties;
                object value = properties["FullName"].Value;
                // Any failure here, including a null FullName value, lands in the catch and yields
                // an empty string.
                fullUserName = value.ToString();
            }
            catch (Exception ex)
            {
                fullUserName = string.Empty;
                // The error goes only to trace listeners; the caller sees just the empty string.
                Trace.Fail(ex.Message);
            }
            finally
            {
                if (entry != null)
                {
                    entry.Dispose();
                }
            }

            return fullUserName;
        }

        /// <summary>
        /// Returns the SID of the current user by reading it from the directory service.
        /// </summary>
        /// <returns>The SID of the current user or empty <see cref="System.String"/> on failure.</returns>
        public static string GetSid()
        {
            CallerName callerName = GetCallerName();
            
            string sid = string.Empty;

            DirectoryEntry entry = null;
            try
            {
                entry = new DirectoryEntry(convertToString(winNTByteArray) + callerName.Domain + "/" + callerName.Name);
                PropertyCollection properties = entry.Properties;
                // The property name comes from objectSidByteArray. The value must be a byte array
                // for the cast below.
                object value = properties[convertToString(objectSidByteArray)].Value;
                // A null property value falls through to the final return and yields an empty
                // string without tracing.
                if (value != null)
                {
                    //ConvertSidToString
                    IntPtr ptrSid;
                    if (!ConvertSidToStringSid((byte[])value, out ptrSid))
                    {
                        // Win32Exception without arguments picks up the last error, which
                        // SetLastError=true preserves. The catch below turns it into an empty
                        // result.
                        throw new Win32Exception();
                    }
                    // The string buffer is allocated by the system and must be released with
                    // LocalFree even if copying it fails.
                    try
                    {
                        // PtrToStringAuto matches CharSet.Auto on the import, so both use the same
                        // character width.
                        sid = Marshal.PtrToStringAuto(ptrSid);
                    }
                    finally
                    {
                        // Free allocated memory
                        LocalFree(ptrSid);
                    }
                    // Returning inside the try still runs the outer finally, so entry is disposed
                    // on every path.
                    return sid;
                }
            }
            catch (Exception ex)
            {
                sid = string.Empty;
                Trace.Fail(ex.Message);
            }
            finally
            {
                if (entry != null)
                {
                    entry.Dispose();
                }
            }
            return sid;
        }

        #endregion static methodes

        #region internal converter

        /// <summary>
        /// Converts byte array to string.
        /// </summary>
        /// <param name="byteArray">The byte array to convert.</param>
        /// <returns>The string with converted characters.</returns>
        private static string convertToString(byte[] byteArray)
        {
            string arraystring = string.Empty;
            foreach(byte charitem in byteArray)
            {
                // Each byte becomes the char with the same code, so bytes 0 to 127 map to ASCII
                // and higher bytes to Latin-1 code points.
                arraystring += (char)charitem;
            }
            return arraystring;
        }

        #endregion internal converter

    }
}
