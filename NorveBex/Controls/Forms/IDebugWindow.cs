namespace NorveBex.Controls.Forms
{
	/// <summary>
	/// Interface for debug window. 
	/// </summary>
	public interface IDebugWindow {
		void RefreshView ();
		/// <summary>
		/// Show and Close match Form's own members, so a Form can satisfy them.
		/// </summary>
		void Show ();
		void Close ();
	}
}
