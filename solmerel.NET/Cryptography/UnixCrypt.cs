using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace solmerel.NET.Cryptography
{
    /// <summary>
    /// crypt(3) of the system's libcrypt, as web servers read it from password files.
    /// </summary>
    public sealed class UnixCrypt
    {
        private const string SALT_CHARACTERS = "./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        [DllImport("libcrypt.so.1", EntryPoint = "crypt")]
        private static extern IntPtr crypt(string key, string salt);

        private UnixCrypt()
        { }

        /// <summary>
        /// Hashes password with a random two character salt; the salt leads the result.
        /// </summary>
        public static string Crypt(string password)
        {
            byte[] random = new byte[2];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(random);
            string salt = new string(new char[] { SALT_CHARACTERS[random[0] % 64], SALT_CHARACTERS[random[1] % 64] });

            // crypt returns a static buffer
            lock (typeof(UnixCrypt))
            {
                return Marshal.PtrToStringAnsi(crypt(password, salt));
            }
        }
    }
}
