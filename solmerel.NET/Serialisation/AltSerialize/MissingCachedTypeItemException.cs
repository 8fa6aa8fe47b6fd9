using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
	/// <summary>
	/// Is thrown if during deserialisation a missing cached type is discovered..
	/// </summary>
	public class MissingCachedTypeItemException : MissingCachedItemExceptionBase
	{		
		/// <summary>
		/// Message format
		/// </summary>
		private const string MESSAGE_FORMAT = "Deserialize error: A cached type object was not present in the stream ({0})";
		
		
		/// <summary>
		/// The cache identifier is formatted into the message, so every message names the entry
		/// that could not be found.
		/// </summary>
		public MissingCachedTypeItemException(int cacheID) : 
			base(cacheID, 
			string.Format(MESSAGE_FORMAT, cacheID))
		{			
		}
		
		/// <summary>
		/// Same message as the single-argument form, but it also keeps the underlying failure as
		/// the inner exception.
		/// </summary>
		public MissingCachedTypeItemException(int cacheID, 
			System.Exception innerException) : 
			base(cacheID,
			string.Format(MESSAGE_FORMAT, cacheID), 
			innerException)
		{			
		}
	}
}
