namespace NorveBex.Core
{
	/// <summary>
	/// Antworten des Update-Servers; der Name kommt als erster Text der Antwort (SOAPProvider.GetProgUpdate).
	/// </summary>
	public enum UpdateAnswers
	{
		none = 0,
		None = none,
		updateCheck,
		updateOk
	}

	/// <summary>
	/// Antwort des Update-Servers mit der Adresse der neuen Version.
	/// </summary>
	public class UpdateAnswer
	{
		/// <summary>
		/// Keine Antwort (Server nicht erreichbar); wird mit != verglichen.
		/// </summary>
		public static readonly UpdateAnswer Empty = new UpdateAnswer(UpdateAnswers.none);

		private readonly UpdateAnswers updateAnswers;
		private readonly string url;

		public UpdateAnswer(UpdateAnswers updateAnswers) : this(updateAnswers, null)
		{
		}

		public UpdateAnswer(UpdateAnswers updateAnswers, string url)
		{
			this.updateAnswers = updateAnswers;
			this.url = url;
		}

		public UpdateAnswers UpdateAnswers
		{
			get { return updateAnswers; }
		}

		public string Url
		{
			get { return url; }
		}
	}
}
