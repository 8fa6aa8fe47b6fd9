namespace NorveBex.Data
{
	/// <summary>
	/// Antwort des Servers auf eine Freischaltung (Activate).
	/// </summary>
	public enum ActivationAnswers : byte
	{
		OK = 0,
		EmailNotFound,
		SerialNotFound,
		Expired,
		AlreadyUsed
	}
}
