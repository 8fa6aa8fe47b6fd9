using System.Drawing;

namespace solmerel.NET.Components
{
	/// <summary>
	/// Colours of the vector-drawn check box and radio button glyphs (XP look).
	/// </summary>
	public static class CustomColors
	{
		public static readonly Color CheckBoxBorder = Color.FromArgb(28, 81, 128);
		public static readonly Color CheckBoxHoverLight = Color.FromArgb(255, 240, 207);
		public static readonly Color CheckBoxHoverDark = Color.FromArgb(248, 179, 48);
		public static readonly Color CheckBoxCheck = Color.FromArgb(33, 161, 33);
	}
}
