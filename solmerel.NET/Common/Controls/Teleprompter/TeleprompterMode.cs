namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Enthält die Zustände des Teleprompters.
	/// </summary>
	public enum TeleprompterMode
	{
		/// <summary>
		/// Augenhöhe. Spiegelt die Scrollrichtung horizontal.
		/// </summary>
		EyeToEye = 1,
		/// <summary>
		/// Fest eingebaut. Spiegelt die Scrollrichtung vertikal.
		/// </summary>
		Docked,
		/// <summary>
		/// Scrollrichtung standardmäßig.
		/// </summary>
		Sizable,
		Normal = EyeToEye,
		Develop = Docked,
		Size = Sizable,
		Center
	}
}
