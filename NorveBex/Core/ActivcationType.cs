namespace NorveBex.Core
{
	/// <summary>
	/// Art der Freischaltung; der Server liefert sie als Zahl (Aquire), die Texte stehen unter "ActivationType.0n".
	/// </summary>
	public enum ActivcationType : byte
	{
		Undefined = 0
	}
}
