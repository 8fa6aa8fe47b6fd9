using System;
using System.Collections;
using System.Runtime.Serialization;
using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
    /// <summary>
    /// Holds the language texts and the application examples for each language. Only these two
    /// tables are stored, under keys 0 and 2; key 1 is not used.
    /// </summary>
    [PermanentTypeID(7)]
    [Serializable]
    public class NesessaryUserData : ISerializable
    {
		/// <summary>
		/// (name,List) -name of language,List of language documents like
		/// Title[0], Name[1], LastName[2], Keywords[3], Graduated 11 Grade
		/// School[4], Objective[5], Experience[6], Interests[7], Education[8], Demographics[9], References[10], Dates[11], Thank You[12]
		/// </summary>
		private Hashtable _Languages;
		/// <summary>
		/// (language,List) -list are containing the application examples (key=name,value=filename)
		/// </summary>
		private Hashtable _AppExamples;

        public Hashtable Languages { get { return this._Languages; } }
        public Hashtable AppExamples { get { return this._AppExamples; } }

        public NesessaryUserData()
        {
            this.initHashtables();
        }

        private void initHashtables()
        {
            this._AppExamples = new Hashtable();
            this._Languages = new Hashtable();
        }

        public NesessaryUserData(SerializationInfo info, StreamingContext context)
        {
            // The tables are set here and then replaced by the stored values.
            this.initHashtables();

            this._Languages = (Hashtable)Serializer.GetSerializedItem(info, 0.ToString(), typeof(Hashtable));
            this._AppExamples = (Hashtable)Serializer.GetSerializedItem(info, 2.ToString(), typeof(Hashtable));
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(0.ToString(), this._Languages);
            info.AddValue(2.ToString(), this._AppExamples);
        }
        
		/// <summary>
		/// Removes carriage returns and then turns bare line feeds into the platform newline, so
		/// "\r\n" and "\n" both end up as one Environment.NewLine.
		/// </summary>
		private void ConvertSlashes(ref string[] Data)
        {
			for(int i=0; i<Data.Length; i++)
			{
				Data[i] = Data[i].Replace("\r", "");	
				Data[i] = Data[i].Replace("\n", Environment.NewLine);	
			}
		}
		
		/// <summary>
		/// An existing entry for the language is replaced. It returns false for an empty language
		/// name or null data.
		/// </summary>
		public bool FillLanguages(string lang, string[] data)
		{
			if(lang == string.Empty || data == null) return false;
			
			if(this._Languages.Contains(lang)) this._Languages.Remove(lang);
			this._Languages.Add(lang, data);
			return true;
		}
		
		public bool FillAppExamples(string Lang, string[] Data)
		{
			if(Data == null) return false;
			
			if(this._AppExamples.Contains(Lang)) this._AppExamples.Remove(Lang);
			
			ApplicationExamples aex = new ApplicationExamples();
			
			this.ConvertSlashes(ref Data);
			
			foreach(string li in Data)
			{
				// Each line must hold "name|filename". A line without '|', such as a blank one, is skipped.
				string[] pairs = li.Split('|');
				if(pairs.Length < 2) continue;
				aex.Add(new ApplicationExample(pairs[0], pairs[1]));
			}
			
			this._AppExamples.Add(Lang, aex);
			return true;
		}
	}
}
