/*
 * Describes one user profile: a fixed user name, profile name and e-mail; an editable ID, title,
 * first and last name, document name, voucher code and company login; and nested ResumeData,
 * FTPData and TeleprompterSettings objects. Custom serialization stores fourteen fields under
 * string keys "0" to "13". The deserializing constructor reads each one back with a fallback and
 * creates fresh nested objects when a key is absent. The ID fallback and DocumentPath both go
 * through UserProfileColl, so that class must be usable whenever a profile is loaded or its
 * document path is requested.
 */
using System;
using System.Runtime.Serialization;
using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(8)]
    [Serializable]
    public class ProfileInfo : ISerializable
    {
        byte id;
        /// <summary>
        /// These three are readonly and have no setters; they are set only in the constructors, so
        /// changing them means building a new ProfileInfo.
        /// </summary>
        readonly string userName;
        readonly string profileName;
        readonly string eMail;

        string title;
        string name;
        string lastName;

        string documentName;
        
        string voucherCode; // voucher code of registered cam.
        string CompanyIDLogin; //Company login of registered cam.

        Data.UserData.ResumeData resumeData; // Resume data from specific video.

        FTPData ftpData; // ftp data.

        TeleprompterSettings teleprompterSettings;
        bool displayTeleprompter;

        #region Proerties
        public byte ID
        {
            get { return id; }
            set { id = value; }
        }
        
        public string UserName
        {
            get { return userName; }
        }
        public string ProfileName
        {
            get { return profileName; }
        }
        public string eMailadd
        {
            get { return eMail; }
        }

        public string CompID
        {
            get { return this.CompanyIDLogin;}
            set { this.CompanyIDLogin = value; }
        }
        public string VoucherCodeReg
        {
            get { return this.voucherCode;}
            set { this.voucherCode = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }
        public string DocumentPath
        {
            get
            {
                // Empty when no document is chosen. Otherwise EnclosuresPath and the document name
                // are joined by plain concatenation, so EnclosuresPath needs a trailing separator,
                // as in "...\enclosures\" + "cv.pdf". A null DocumentName passes the comparison
                // and yields EnclosuresPath alone.
                if (documentName != String.Empty) return UserProfileColl.Current.EnclosuresPath + this.DocumentName;
                else return String.Empty;
            }
        }

        public Data.UserData.ResumeData ResumeData
        {
            get { return resumeData; }
            set { resumeData = value; }
        }

        public FTPData FTPData
        {
            get { return this.ftpData; }
            set { this.ftpData = value; }
        }

        public TeleprompterSettings TeleprompterSettings
        {
            get { return teleprompterSettings; }
            set { teleprompterSettings = value; }
        }
        public bool DisplayTeleprompter
        {
            get { return displayTeleprompter; }
            set { displayTeleprompter = value; }
        }
        #endregion

        /// <summary>
        /// The name parameter fills UserName, not Name. Title, Name and LastName start empty, the
        /// nested objects start at their defaults, and the teleprompter is shown.
        /// </summary>
        public ProfileInfo(string name, string profileName, string eMail, byte id)
		{
            this.id = id;
            this.userName = name;
            this.profileName = profileName;
            this.eMail = eMail;
            this.CompanyIDLogin = String.Empty;
            this.voucherCode = String.Empty;

            this.title = String.Empty;
            this.name = String.Empty;
            this.lastName = String.Empty;

            this.documentName = String.Empty;

            this.resumeData = new ResumeData();
            this.ftpData = new FTPData();

            this.teleprompterSettings = new TeleprompterSettings();
            this.displayTeleprompter = true;
        }

        public ProfileInfo(SerializationInfo info, StreamingContext context)
        {
            // C# evaluates arguments before the call, so CreateProfileID runs on every load, even
            // when key 0 is present.
            this.id = (byte)Serializer.GetSerializedItem(info, 0.ToString(), UserProfileColl.GetInstance.CreateProfileID());
            this.userName = (string)Serializer.GetSerializedItem(info, 1.ToString(), String.Empty);
            this.profileName = (string)Serializer.GetSerializedItem(info, 2.ToString(), String.Empty);
            // E-mail, company login and voucher code use keys 11 to 13, after the 3 to 10 used by
            // the other fields. A new field needs a number that is unused in both methods.
            this.eMail = (string)Serializer.GetSerializedItem(info, 11.ToString(), String.Empty);
            this.CompanyIDLogin = (string)Serializer.GetSerializedItem(info, 12.ToString(), String.Empty);
            this.voucherCode = (string)Serializer.GetSerializedItem(info, 13.ToString(), String.Empty);

            this.title = (string)Serializer.GetSerializedItem(info, 3.ToString(), String.Empty);
            this.name = (string)Serializer.GetSerializedItem(info, 4.ToString(), String.Empty);
            this.lastName = (string)Serializer.GetSerializedItem(info, 5.ToString(), String.Empty);
            
            this.documentName = (string)Serializer.GetSerializedItem(info, 6.ToString(), String.Empty);
            // These fallback objects are built on every load, even when the stored value is the
            // one used.
            this.resumeData = (ResumeData)Serializer.GetSerializedItem(info, 7.ToString(), new ResumeData());
            this.ftpData = (FTPData)Serializer.GetSerializedItem(info, 8.ToString(), new FTPData());
            this.teleprompterSettings = (TeleprompterSettings)Serializer.GetSerializedItem(info, 9.ToString(), new TeleprompterSettings());
            this.displayTeleprompter = (bool)Serializer.GetSerializedItem(info, 10.ToString(), true);
        }

        /// <summary>
        /// The write order differs from the read order without harm, because values are found by
        /// key; only the number assigned to each field has to match the constructor.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(0.ToString(), this.id);
            info.AddValue(1.ToString(), this.userName);
            info.AddValue(2.ToString(), this.profileName);
            info.AddValue(11.ToString(), this.eMail);
            info.AddValue(12.ToString(), this.CompanyIDLogin);
            info.AddValue(13.ToString(), this.voucherCode);
            info.AddValue(3.ToString(), this.title);
            info.AddValue(4.ToString(), this.name);
            info.AddValue(5.ToString(), this.lastName);
            info.AddValue(6.ToString(), this.documentName);
            info.AddValue(7.ToString(), this.resumeData);           
            info.AddValue(8.ToString(), this.ftpData);
            info.AddValue(9.ToString(), this.teleprompterSettings);
            info.AddValue(10.ToString(), this.displayTeleprompter);
        }
    }
}
