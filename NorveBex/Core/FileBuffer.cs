namespace NorveBex.Core
{
	/// <summary>
	/// Puffer einer entschlüsselten Datei (CryptoProvider.DeCryptFileToBuffer).
	/// </summary>
	public class FileBuffer
	{
		public byte[] Value;
	}
}
