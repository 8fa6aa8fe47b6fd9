/*
 * A thumbnail with ID, order and URL, plus a list collection that accepts only Thumbnail objects.
 * Both rely on field serialization through [Serializable] rather than ISerializable.
 */
namespace NorveBex.Data.UserData
{
	using System;

	[Serializable]
	public class Thumbnail
	{
		private long _ID;
		private byte _Order;
		private string _URL;

		public long ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		public byte Order
		{
			get { return _Order; }
			set { _Order = value; }
		}
		public string URL
		{
			get { return _URL; }
			set { _URL = value; }
		}

		/// <summary>
		/// ID is not set here and starts at 0.
		/// </summary>
		public Thumbnail(byte Order, string URL)
		{
			this._Order = Order;
			this._URL = URL;
		}
	}

	// ################################################################
	// ThumbCollection
	// ################################################################
	[Serializable]
	public class ThumbnailColl:System.Collections.CollectionBase
	{

		public void Add(Thumbnail Thumbnail)
		{
			this.List.Add(Thumbnail);
		}

		public Thumbnail this[int Index]
		{
			get
			{
				return (Thumbnail)List[Index];
			}

			set 
			{
				// Requires the exact Thumbnail type, so derived types are rejected, and a null
				// value throws NullReferenceException at GetType.
				if (value.GetType ().Equals(typeof(Thumbnail) ) ) 
				{
					List[Index] = value;
				} 
				else 
				{
					throw new Exception("Wert kann nicht zu Thumbnail konvertiert werden!");
				}
			}
		}
	}
}
