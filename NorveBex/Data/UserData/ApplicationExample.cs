/*
 * A named text item, Name and Contend, with mutable properties, serialized through ISerializable
 * under the ApplicationExampleItems keys "0" and "1".
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Runtime.Serialization;

	using NorveBex.Core;
	using NorveBex.SerialisationItems;

	[Serializable]
	[solmerel.NET.Serialisation.AltSerialize.PermanentTypeIDAttribute((int)SerializionObjects.ApplicationExample)]
	public class ApplicationExample : ISerializable
	{
		private string _Name;
		private string _Contend;

		public string Name
		{
			get { return _Name;}
			set {_Name = value;}
		}
		public string Contend
		{
			get { return _Contend;}
			set {_Contend = value;}
		}

		public ApplicationExample(string Name, string Contend)
		{
			this._Name = Name;
			this._Contend = Contend;
		}

		/// <summary>
		/// A missing entry leaves the corresponding property as an empty string rather than null.
		/// </summary>
		public ApplicationExample(SerializationInfo info, StreamingContext context)
		{
			this._Name = (string)Serializer.GetSerializedItem(info, ((byte)ApplicationExampleItems.Name).ToString(), string.Empty);
			this._Contend = (string)Serializer.GetSerializedItem(info, ((byte)ApplicationExampleItems.Contend).ToString(), string.Empty);
		}

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue(((byte)ApplicationExampleItems.Name).ToString(), this._Name);
			info.AddValue(((byte)ApplicationExampleItems.Contend).ToString(), this._Contend);
		}

		#endregion
	}
}
