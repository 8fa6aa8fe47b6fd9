/*
 * Builds the access file and password file that a web server reads to protect one directory with a
 * login. The constructor fixes the realm name and the password file path, and the properties
 * collect the user, password, index page, require flag and auth type. CreateAccessFile writes one
 * directive per line, and CreatePasswdFile writes one credential line hashed for the chosen auth
 * type. Both go through createFile, which overwrites the target in ASCII. The static delete
 * methods reset file attributes before removing a file.
 */
using System;
using System.IO;
using System.Text;

using solmerel.NET.Cryptography;

namespace solmerel.NET.Web.Security
{
    /// <summary>
    /// Creates and deletes web server access and password files.
    /// </summary>
    public sealed class HypertextAccess {
        #region public

            #region const

                /// <summary>
                /// The file name of the access file.
                /// </summary>
                public const string HT_ACCESS_FILE_NAME = ".htaccess";

                /// <summary>
                /// The file name of the password file.
                /// </summary>
                public const string HT_PASSWORD_FILE_NAME = ".htpasswd";

            #endregion const

            #region enum

                /// <summary>
                /// Supported auth types.
                /// </summary>
                public enum AuthTypeEnum : byte {
                    /// <summary>
                    /// The member name is written into the AuthType line through ToString, so
                    /// renaming a member changes the generated file; Basic is also the byte value 0
                    /// and the constructor's default.
                    /// </summary>
                    Basic,
                    Digest
                }

            #endregion enum

            #region properties

                /// <summary>
                /// Gets AuthName.
                /// </summary>
                public string AuthName {
                    // Read-only because the same value is the realm in Digest credential lines.
                    get {
                        return m_authName;
                    }
                }

                /// <summary>
                /// Gets or sets user for authentification.
                /// </summary>
                public string User {
                    get {
                        return m_user;
                    }
                    set {
                        m_user = value;
                    }
                }

                /// <summary>
                /// Gets or sets password for authentification.
                /// </summary>
                public string Password {
                    get {
                        return m_password;
                    }
                    // Kept as plain text until CreatePasswdFile hashes it.
                    set {
                        m_password = value;
                    }
                }

                /// <summary>
                /// Gets or sets DirectoryIndex.
                /// </summary>
                public string DirectoryIndex {
                    get {
                        return m_directoryIndex;
                    }
                    // A null or empty value leaves the DirectoryIndex line out of the access file.
                    set {
                        m_directoryIndex = value;
                    }
                }

                /// <summary>
                /// Gets or sets RequireValidUser.
                /// </summary>
                public bool RequireValidUser {
                    get {
                        return m_requireValidUser;
                    }
                    // When false, no require line is written and CreatePasswdFile writes nothing.
                    set {
                        m_requireValidUser = value;
                    }
                }

                /// <summary>
                /// Gets or sets AuthType.
                /// </summary>
                public AuthTypeEnum AuthType {
                    get {
                        return m_authType;
                    }
                    set {
                        m_authType = value;
                    }
                }

            #endregion properties

            #region constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                /// <param name="authName">AuthName.</param>
                /// <param name="authUserFile">AuthUserFile.</param>
                public HypertextAccess(string authName, string authUserFile) {
                    m_authName = authName;
                    // The name is appended with no separator, so authUserFile must end in one:
                    // "/srv/secure/" gives "/srv/secure/.htpasswd", while "/srv/secure" gives
                    // "/srv/secure.htpasswd".
                    m_authUserFile = authUserFile + HypertextAccess.HT_PASSWORD_FILE_NAME;
                    m_requireValidUser = true;
                    m_authType = AuthTypeEnum.Basic;
                }
            
                ~HypertextAccess() {
                    GC.SuppressFinalize(this);
                }

            #endregion constructors

            #region methodes

                /// <summary>
                /// Creates a new access file.
                /// </summary>
                /// <param name="path">Directory for the access file.</param>
                public void CreateAccessFile(string path) {

                    StringBuilder fileContend = new StringBuilder();
                    // The realm is quoted so it may contain spaces. With realm "Members", Basic,
                    // user file "/srv/.htpasswd", require on and index "index.html", the output is
                    // the lines AuthName "Members", AuthType Basic, AuthUserFile /srv/.htpasswd,
                    // require valid-user, DirectoryIndex index.html, each ending in "\n".
                    fileContend.Append(AUTH_NAME_STRING + '"' + m_authName + '"'+ NEW_LINE_UNIX);
                    fileContend.Append(AUTH_TYPE_STRING + m_authType.ToString() + NEW_LINE_UNIX);
                    fileContend.Append(AUTH_USER_FILE_STRING + m_authUserFile + NEW_LINE_UNIX);
                    if (m_requireValidUser == true) {
                        fileContend.Append(REQUIRE_STRING + REQUIRE_VALID_USER_STRING + NEW_LINE_UNIX);
                    }
                    if (m_directoryIndex != null && m_directoryIndex.Length > 0)
                        fileContend.Append(DIRECTORY_INDEX_STRING + m_directoryIndex + NEW_LINE_UNIX);

                    // Any existing access file in path is replaced.
                    createFile(path, HT_ACCESS_FILE_NAME, fileContend.ToString());
                }

                /// <summary>
                /// Creates a new passwd file.
                /// </summary>
                /// <param name="path">Directory for the access file.</param>
                /// <returns>True, if the passwd file is created.</returns>
                /// <exception cref="System.ArgumentException">If user or paddword is not vaild.</exception>
                public bool CreatePasswdFile(string path) {

                    if (m_requireValidUser == true) {

                        // Null and empty are both rejected, and the exception message names the
                        // missing property.
                        if (m_user == null || (m_user != null && m_user.Length == 0)) {
                            throw new ArgumentException("User");
                        }

                        if (m_password == null || (m_password != null && m_password.Length == 0)) {
                            throw new ArgumentException("Password");
                        }

                        // The file holds exactly one "user:hash" line ("user:realm:hash" for Digest)
                        // with no trailing newline, replacing any earlier users.
                        if (m_authType == AuthTypeEnum.Digest)
                            createFile(path, HT_PASSWORD_FILE_NAME, m_user + ':' + m_authName + ':' + digestHash(m_user, m_authName, m_password));
                        else
                            createFile(path, HT_PASSWORD_FILE_NAME, m_user + ':' + UnixCrypt.Crypt(m_password));

                        return true;
                    }
                    
                    // An existing password file is left untouched in this case.
                    return false;
                }

                /// <summary>
                /// Hashes the UTF-8 bytes of "user:realm:password" with MD5 and renders the 16
                /// bytes as 32 lowercase hex characters, two per byte, so a byte 0x0A becomes "0a".
                /// </summary>
                private static string digestHash(string user, string realm, string password) {
                    using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create()) {
                        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(user + ':' + realm + ':' + password));
                        StringBuilder sb = new StringBuilder();
                        foreach (byte b in hash)
                            sb.Append(b.ToString("x2"));
                        return sb.ToString();
                    }
                }

                /// <summary>
                /// append is false, so an existing file is truncated rather than extended.
                /// Characters outside ASCII are written as '?' by this encoding.
                /// </summary>
                private static void createFile(string path, string fileName, string contend) {
                    using (TextWriter sw = new StreamWriter(Path.Combine(path, fileName), false, Encoding.ASCII)) {
                        sw.Write(contend);
                    }
                }

                /// <summary>
                /// Deletes an existing access file.
                /// </summary>
                /// <param name="path">Directory to delete the access file.</param>
                public static void DeleteAccessFile(string path) {
                    // Static, so no instance or realm is needed to remove the file.
                    deleteFile(Path.Combine(path, HT_ACCESS_FILE_NAME));
                }

                /// <summary>
                /// Deletes an existing passwd file.
                /// </summary>
                /// <param name="path">Directory to delete the passwd file.</param>
                public static void DeletePasswdFile(string path) {
                    deleteFile(Path.Combine(path, HT_PASSWORD_FILE_NAME));
                }

                /// <summary>
                /// A missing file is ignored. Attributes are set to Normal first because
                /// File.Delete throws on a read-only file.
                /// </summary>
                private static void deleteFile(string path) {
                    if (File.Exists(path)) {
                        File.SetAttributes(path, FileAttributes.Normal);
                        File.Delete(path);
                    }
                }

            #endregion methodes

        #endregion public

        #region private

            #region const

            private const string DIRECTORY_INDEX_STRING   = "DirectoryIndex ";
            private const string AUTH_TYPE_STRING         = "AuthType ";
            private const string AUTH_NAME_STRING         = "AuthName ";
            private const string AUTH_USER_FILE_STRING    = "AuthUserFile ";
            private const string REQUIRE_STRING           = "require ";
            private const string REQUIRE_VALID_USER_STRING = "valid-user";
            /// <summary>
            /// A bare "\n" is used instead of Environment.NewLine, so the output is the same
            /// whichever system writes it.
            /// </summary>
            private const string NEW_LINE_UNIX = "\n";

            #endregion const
        
            #region variables

                #region readonly

                private readonly string m_authName;
                /// <summary>
                /// This full path goes into the AuthUserFile line, but CreatePasswdFile writes to
                /// its own path argument, so the caller must keep the two pointing at the same
                /// directory.
                /// </summary>
                private readonly string m_authUserFile;

                #endregion readonly

                private string m_user;
                private string m_password;
                private string m_directoryIndex;

                /// <summary>
                /// Set to true by the constructor.
                /// </summary>
                private bool m_requireValidUser;
                private AuthTypeEnum m_authType;

            #endregion variables

        #endregion private
    }
}
