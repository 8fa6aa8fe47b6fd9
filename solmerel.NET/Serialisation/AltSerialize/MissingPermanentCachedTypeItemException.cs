using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
	/// <summary>
	/// Wird beim Deserialisieren ausgelöst, wenn ein permanent gecachtes
	/// Typobjekt nicht im Stream vorhanden ist.
	/// </summary>
	public class MissingPermanentCachedTypeItemException : MissingCachedItemExceptionBase
	{
		/// <summary>
		/// {0} receives the cache ID, e.g. 42 gives "...present in the stream (42)". The ID also
		/// goes to the base separately, so it stays available without parsing the message.
		/// </summary>
		private const string MESSAGE_FORMAT="Deserialize error: A permanent cached type object was not present in the stream ({0})";

		/// <summary>	Initialise a new instance
		/// 		of the MissingPermanentCachedTypeItemException class
		/// </summary>
		/// <param name="cacheID">Missing permanent cached type identifier.</param>
		public MissingPermanentCachedTypeItemException(int cacheID) 
			: base( cacheID, string.Format(MESSAGE_FORMAT, cacheID) )
		{
		}

		/// <summary>	Initialise a new instance
		/// 		of the MissingPermanentCachedTypeItemException class
		/// </summary>
		/// <param name="cacheID">Missing permanent cached type identifier.</param>
		/// <param name="innerException">Innere ausnahme.</param>
		public MissingPermanentCachedTypeItemException(int cacheID, Exception innerException) 
			: base(cacheID, string.Format(MESSAGE_FORMAT, cacheID), innerException)
		{
		}
	}
}
