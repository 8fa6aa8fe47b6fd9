namespace NorveBex.Core.Tools
{
	/// <summary>
	/// Zerlegt eine Spielzeit in Sekunden in Stunden, Minuten und Sekunden.
	/// </summary>
	public class CalcMediaPosition
	{
		public readonly int h;
		public readonly int Minute;
		public readonly int Second;

		public CalcMediaPosition(int seconds)
		{
			h = seconds / 3600;
			Minute = seconds % 3600 / 60;
			Second = seconds % 60;
		}
	}
}
