using System.Windows.Forms.Design;

namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Designer of the TeleprompterControl (design time only).
	/// </summary>
	public class TeleprompterDesigner : ControlDesigner
	{
	}
}
