namespace solmerel.NET.Serialisation.AltSerialize
{
	/// <summary>
	/// Summary description for MissingCachedItemExceptionBase.
	/// </summary>
	public abstract class MissingCachedItemExceptionBase : AltSerializeException
	{
		/// <summary>
		/// The int used to identify
		/// the cached object.
		/// </summary>
		protected readonly int cacheID;

		/// <summary>
		/// Cached ID
		/// </summary>
		[System.CLSCompliant(false)]
		public int CacheID
		{
			get { return this.cacheID; }
		}

		/// <summary>
		/// Base for errors about an object missing from the serialisation cache; the identifier is
		/// kept so a handler can read it back through CacheID.
		/// </summary>
		public MissingCachedItemExceptionBase(int cacheID, 
			string message) : base(message)
		{
			this.cacheID = cacheID;
		}

		/// <summary>
		/// Keeps the underlying failure as the inner exception, so the message stays the same while
		/// the cause is preserved.
		/// </summary>
		public MissingCachedItemExceptionBase(int cacheID, 
			string message, 
			System.Exception innerException) : base(message, innerException)
		{
			this.cacheID = cacheID;
		}

	}
}
