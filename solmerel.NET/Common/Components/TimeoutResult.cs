namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Enthält mögliche Rückgabewerte des Ereignisses Timeout.
	/// </summary>
	public enum TimeoutResult : int
	{
		/// <summary>
		/// Standardwert.
		/// </summary>
		Default,
		/// <summary>
		/// Zeitlimit abgebrochen.
		/// </summary>
		Cancel,
		/// <summary>
		/// Zeitlimit verstrichen.
		/// </summary>
		Timeout
	}
}
