using System;

namespace solmerel.NET.Serialisation.AltSerialize {
	/// <summary>
	/// Die AltSerialize-Exception Klasse wird zur speziellen Ausnahme-Behandlung in der 
	/// Bevoelkerung einer Klassenstruktur verwendet.
	/// </summary>
	[Serializable()]
	public class AltSerializeException : Exception {
		/// <summary>
		/// Instanziiert ein neues Exception-Objekt.
		/// </summary>
		/// <param name="message">
		/// Die Nachricht wird an den Konstruktor der Basisklasse weitergereicht.
		/// </param>
		public AltSerializeException(string message) : base(message) {
		}

		/// <summary>
		/// Instanziiert ein neues Exception-Objekt.
		/// </summary>
		/// <param name="message">
		/// Die Nachricht wird an den Konstruktor der Basisklasse weitergereicht.
		/// </param>
		/// <param name="innerException">
		/// Die Instanz der geschachtelten Exception.
		/// </param>
		public AltSerializeException(string message, Exception innerException) : base(message, innerException) {}

		/// <summary>
		/// Instanziiert ein neues Exception-Objekt.
		/// </summary>
		public AltSerializeException() : base() {
		}
	}	// class
} // namespace
