using System;

namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Enthält die Zustände, die ein RunStopButton annehmen kann. 
	/// </summary>
	[Serializable]
	public enum RunStopButtonStates : int
	{
		/// <summary>
		/// Starten Zustand.
		/// </summary>
		Run,
		/// <summary>
		/// Stoppen Zustand.
		/// </summary>
		Stop,
		Disabled
	}
}
