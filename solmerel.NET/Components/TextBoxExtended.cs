using System.Windows.Forms;

namespace solmerel.NET.Components
{
	/// <summary>
	/// TextBox modification to smooth signed data input.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Code")] 
	public class TextBoxExtended : TextBox
	{
		/// <summary>
		/// Enter moves focus to the next control, the way Tab does, instead of being handled by the
		/// text box.
		/// </summary>
		public TextBoxExtended()
		{
		}

		protected override bool ProcessCmdKey(ref Message m, Keys k)
		{
			//change the Enter key to TAB key when is pressed.
			if (m.Msg == 256)
			{
				if (k == Keys.Return )
				{
					// Sends a Tab and returns true, which marks the Enter key as handled.
					SendKeys.Send("\t");
					return true;
				}	
			}

			return base.ProcessCmdKey (ref m, k);
		}
	}
}
