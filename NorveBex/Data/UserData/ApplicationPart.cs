/*
 * Holds one recorded application part: its name, notes, display order, playtime, frame rate,
 * record type and encode file type, plus the flags and server values that track rendering and
 * upload. It serialises itself through ISerializable under the numeric string keys "0" to "11".
 * The serialization constructor reads each key back through Serializer.GetSerializedItem, passing
 * a fallback value of the field's own type. CompareTo orders parts by Order alone, and
 * ToDictionaryEntry keys a part by its Name.
 */
#region Using Directives

using System;
using System.Collections;
using System.Runtime.Serialization;

using NorveBex.Core;

using solmerel.NET.Serialisation.AltSerialize;
#endregion
namespace NorveBex.Data.UserData{
	#region ApplicationPart
	/// <summary>
	/// Summary description for ApplicationPart.
	/// </summary>
	[Serializable, PermanentTypeID(4)]
	public class ApplicationPart : IComparable, ISerializable{

		#region Class Members
		private string	_name, _notes;		//name and notes of the part
		/// <summary>
		/// A byte, so the display order ranges from 0 to 255; UserProfile.AddAppExamples sets it
		/// from the collection count cast to byte.
		/// </summary>
		private byte	_order;				//display order
		/// <summary>
		/// Playtime; UserProfile sums this over all parts and treats 0 as "nothing recorded".
		/// </summary>
		private int	_length;			//playtime of the part
		private bool	_compressed, _uploaded;			//if it was rendered and uploaded
		/// <summary>
		/// Server id; UserProfile counts 0 as not uploaded and a value above 0 with Uploaded false
		/// as not yet synchronised.
		/// </summary>
		private long	_id;			//internetstorage-id
		private long	_bytes;				//render filesize
		private long	_uploadTimeStamp;
		/// <summary>
		/// When true, UserProfile counts the part as rendered and uploaded without checking for a
		/// local file.
		/// </summary>
		private bool	_online;
		private double	_frameRate;
		private int		_recordtype;
		private EncodeFileType _encFileType;
		#endregion

		#region Properties
		public int RecordType
		{
			get{return _recordtype; }
			set{ _recordtype = value; }
		}
		/// <summary>
		/// Name of the Application
		/// </summary>
		public string Name{
			get{return this._name;}
			set{this._name = value;}
		}
		public string Notes{
			get{return this._notes;}
			set{this._notes = value;}
		}
		public byte Order{
			get{return this._order;}
			set{this._order = value;}
		}
		public int Length{
			get{return this._length;}
			set{this._length = value;}
		}

		/// <summary>
		/// signalized if this part is rendered
		/// </summary>
		public bool Compressed{
			get{return this._compressed;}
			set{this._compressed = value;}
		}
		/// <summary>
		/// signalized if this part is uploaded
		/// </summary>
		public bool Uploaded{
			get{return this._uploaded;}
			set{this._uploaded = value;}
		}
		/// <summary>
		/// id of this rendered (compressed) part on the server
		/// </summary>
		public long ID{
			get{return this._id;}
			set{this._id = value;}
		}
		/// <summary>
		/// filesize of the compressed part
		/// </summary>
		public long Bytes{
			get{return this._bytes;}
			set{this._bytes = value;}
		}
		public long UploadTimeStamp{
			get{return this._uploadTimeStamp;}
			set{this._uploadTimeStamp = value;}
		}
		public bool Online{
			get{return this._online;}
			set{this._online = value;}
		}
		public double FrameRate{
			get{return this._frameRate;}
			set{this._frameRate = value;}
		}
		public EncodeFileType EncFileType {
			get { return _encFileType; }
			set { _encFileType = value; }
		}
		#endregion

		#region public methods
		/// <summary>
		/// The entry's key is Name and its value is the part itself.
		/// </summary>
		public DictionaryEntry ToDictionaryEntry(){return new DictionaryEntry(this.Name, this);}
		#endregion
		#region Constructor + Serialize
		/// <summary>
		/// Constructor
		/// </summary>
		public ApplicationPart(string name, string notes){
			this._name = name;
			this._notes = notes;
			// Chained assignment: 0 goes into the byte _order first and is then widened into the
			// int _length.
			this._length = this._order = 0;
			this._compressed = this._uploaded = this._online = false;
			this._bytes = this._id = 0;
			// A new part starts at frame rate 0, while the serialization constructor passes 15.0
			// as its fallback for key "10".
			this._frameRate = 0;
			this._encFileType = EncodeFileType.none;
			this._recordtype = 0;
		}
		public ApplicationPart(SerializationInfo info, StreamingContext context){
			// Each key and cast must match what GetObjectData writes under that key; for example
			// _order is written as a byte, so its fallback is (byte)0 and the byte cast unboxes
			// either value.
			this._name = (string)Serializer.GetSerializedItem(info, 0.ToString(), string.Empty);
			this._notes = (string)Serializer.GetSerializedItem(info, 1.ToString(), string.Empty);
			this._order = (byte)Serializer.GetSerializedItem(info, 2.ToString(), (byte)0);
			this._length = (int)Serializer.GetSerializedItem(info, 3.ToString(), 0);
			this._compressed = (bool)Serializer.GetSerializedItem(info, 4.ToString(), false);
			this._uploaded = (bool)Serializer.GetSerializedItem(info, 5.ToString(), false);
			this._online = (bool)Serializer.GetSerializedItem(info, 6.ToString(), false);
			this._id = (long)Serializer.GetSerializedItem(info, 7.ToString(), (long)0);
			this._bytes = (long)Serializer.GetSerializedItem(info, 8.ToString(), (long)0);
			// Key "10" is read before key "9"; the values are looked up by name, so the order of
			// these lines does not matter.
			this._frameRate = (double)Serializer.GetSerializedItem(info, 10.ToString(), 15.0);
			// Written as a byte, so the default is a byte too; the cast unboxes it into the byte enum.
			this._encFileType = (EncodeFileType)Serializer.GetSerializedItem(info, 9.ToString(), (byte)0);
			this._recordtype = (int)Serializer.GetSerializedItem(info, 11.ToString(), 0);
		}
		/// <summary>
		/// Writes the keys that the constructor above reads. Renaming a key or changing a value's
		/// type would keep earlier saved parts from reading back into the same fields.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue(0.ToString(), this._name);
			info.AddValue(1.ToString(), this._notes);
			info.AddValue(2.ToString(), this._order);
			info.AddValue(3.ToString(), this._length);
			info.AddValue(4.ToString(), this._compressed);
			info.AddValue(5.ToString(), this._uploaded);
			info.AddValue(6.ToString(), this._online);
			info.AddValue(7.ToString(), this._id);
			info.AddValue(8.ToString(), this._bytes);
			info.AddValue(10.ToString(), this._frameRate);
			// Stored as a byte rather than as the enum, to match the byte fallback and unboxing on
			// read.
			info.AddValue(9.ToString(), (byte)this._encFileType);
			info.AddValue(11.ToString(), this._recordtype);
		}
		#endregion
		#region IComparable Members
		/// <summary>
		/// Returns 0, meaning equal, for null or for any object that is not an ApplicationPart.
		/// Otherwise it compares the two Order bytes, so order 2 against order 5 gives a negative
		/// result.
		/// </summary>
		public int CompareTo(object obj) {
			int compareTo = 0;
			if(obj is ApplicationPart)
				compareTo = this._order.CompareTo(((ApplicationPart)obj).Order);
			return compareTo;
		}
		#endregion
	}
	#endregion
}
