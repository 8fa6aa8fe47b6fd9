/*
 * Holds the résumé state of a profile: attachments, the number of the selected template, a
 * collection of TemplateData keyed by int, and an optional text Encoding. CurrentTemplateData
 * resolves the selection against the collection. Serialization always stores keys 0, 1 and 9, and
 * stores key 11, the encoding's code page, only when an encoding is set. Loading turns the code
 * page back into an Encoding.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using solmerel.NET.Serialisation.AltSerialize;
using System.Text;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(9)]
    [Serializable]
    public class ResumeData : ISerializable
    {
        ArrayList attachmentList; // attachments with which user choosed. user can add multiple files.
        int selectedTemplate;
        TemplateDataColl templateDataColl;
        Encoding encoding;

        #region Properties
        public ArrayList AttachmentList
        {
            get 
            {
                return this.attachmentList;
            }
        }

        public int SelectedTemplate
        {
            get { return selectedTemplate; }
            set { selectedTemplate = value; }
        }

        public TemplateDataColl TemplateDataColl
        {
            get { return templateDataColl; }
        }

        public TemplateData CurrentTemplateData
        {
            get
            {
                // A selection of zero or below means none and gives null, as does a number with no
                // entry: selectedTemplate 3 with keys 1 and 2 returns null.
                if (selectedTemplate > 0 && templateDataColl.Contains(selectedTemplate))
                {
                    return templateDataColl[selectedTemplate];
                }
                else return null;
            }
        }

        public Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }
        #endregion

        public ResumeData()
        {
            this.attachmentList = new ArrayList();
            this.selectedTemplate = 0;
            this.templateDataColl = new TemplateDataColl();
            this.encoding = null;
        }  

        #region Serialisation.
        protected ResumeData(SerializationInfo info, StreamingContext context)
        {
            this.attachmentList =
                (ArrayList)Serializer.GetSerializedItem(info, 0.ToString(), new ArrayList());
            this.selectedTemplate =
                (int)Serializer.GetSerializedItem(info, 1.ToString(), 0);
            this.templateDataColl =
                (TemplateDataColl)Serializer.GetSerializedItem(info, 9.ToString(), new TemplateDataColl());
            int encodingCodePage =
                (int)Serializer.GetSerializedItem(info, 11.ToString(), 0);
            // Code page 0 is the fallback for a missing key 11 and maps back to null.
            // Encoding.GetEncoding throws for a code page the runtime does not support.
            if (encodingCodePage == 0) this.encoding = null;
            else this.encoding = Encoding.GetEncoding(encodingCodePage);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(0.ToString(), this.attachmentList);
            info.AddValue(1.ToString(), this.selectedTemplate);
            info.AddValue(9.ToString(), this.templateDataColl);
            // The code page, such as 65001 for UTF-8, is stored instead of the Encoding object.
            if (this.encoding != null) info.AddValue(11.ToString(), this.encoding.CodePage);
        }
        #endregion
    }
}
