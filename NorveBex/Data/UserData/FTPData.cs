/*
 * Holds one FTP target's settings: host, port, user, password, directory, a secure-access flag
 * with its own password, and a preview URL, plus a KeyList hashtable that lives only in memory.
 * Custom serialization writes the eight persisted fields under the string keys "0" to "7". The
 * deserializing constructor reads them back by the same keys, with the public constructor's
 * defaults as fallbacks.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(6)]
    [Serializable]
    public class FTPData : ISerializable
    {
        string host;
        string user;
        string password;
        string directory;

        int port;
        bool secureAccess;
        string secureAccessPassword;

        string previewURL;

        /// <summary>
        /// Neither serialized nor written by GetObjectData. Both constructors replace it with a new
        /// empty Hashtable, so its entries never survive saving and loading.
        /// </summary>
        [NonSerialized]
        Hashtable keyList;

        public string Host
        {
            get { return this.host; }
            set { this.host = value; }
        }
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }
        public string Directory
        {
            get { return this.directory; }
            set { this.directory = value; }
        }
        public bool SecureAccess
        {
            get { return this.secureAccess; }
            set { this.secureAccess = value; }
        }
        public string SecureAccessPassword
        {
            get { return this.secureAccessPassword; }
            set { this.secureAccessPassword = value; }
        }
        public string PreviewUrl
        {
            get { return this.previewURL; }
            set { this.previewURL = value; }
        }

        public Hashtable KeyList
        {
            get { return this.keyList; }
            set { this.keyList = value; }
        }

        /// <summary>
        /// Port defaults to 21, strings to empty and the flag to false. previewURL is not set here,
        /// so a new object has a null PreviewUrl.
        /// </summary>
        public FTPData()
        {
            this.host = String.Empty;
            this.port = 21;
            this.user = String.Empty;
            this.password = String.Empty;
            this.directory = String.Empty;
            this.secureAccessPassword = String.Empty;

            this.secureAccess = false;

            this.keyList = new Hashtable();
        }

        #region Serialisation.
        /// <summary>
        /// Keys are digits turned into strings; the numbers act as names, not positions.
        /// </summary>
        protected FTPData(SerializationInfo info, StreamingContext context)
        {

            this.host = (string)Serializer.GetSerializedItem(info, 0.ToString(), String.Empty);
            // The cast unboxes, so the stored value and the fallback must both be int;
            // GetObjectData writes port as an int.
            this.port = (int)Serializer.GetSerializedItem(info, 1.ToString(), 21);
            this.user = (string)Serializer.GetSerializedItem(info, 2.ToString(), String.Empty);
            this.password = (string)Serializer.GetSerializedItem(info, 3.ToString(), String.Empty);
            this.directory = (string)Serializer.GetSerializedItem(info, 4.ToString(), String.Empty);
            this.secureAccess = (bool)Serializer.GetSerializedItem(info, 5.ToString(), false);
            this.secureAccessPassword = (string)Serializer.GetSerializedItem(info, 6.ToString(), String.Empty);
            this.previewURL = (string)Serializer.GetSerializedItem(info, 7.ToString(), String.Empty);
            this.keyList = new Hashtable();
        }

       /// <summary>
       /// Implemented explicitly, so it can only be called through ISerializable. Each key number
       /// here must name the same field as in the deserializing constructor; renumbering breaks
       /// reading data saved earlier.
       /// </summary>
       void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(0.ToString(), this.host);
            info.AddValue(1.ToString(), this.port);
            info.AddValue(2.ToString(), this.user);
            info.AddValue(3.ToString(), this.password);
            info.AddValue(4.ToString(), this.directory);
            info.AddValue(5.ToString(), this.secureAccess);
            info.AddValue(6.ToString(), this.secureAccessPassword);
            info.AddValue(7.ToString(), this.previewURL);
        }
        #endregion
    }
}
