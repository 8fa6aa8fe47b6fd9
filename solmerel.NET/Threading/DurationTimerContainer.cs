using System.Windows.Forms;

namespace solmerel.NET.Threading
{
	/// <summary>
	/// State handed to the timer callback of a <see cref="DurationTimer"/>.
	/// </summary>
	public class DurationTimerContainer
	{
		public DurationTimer DurationTimer;
		public Control ConsumerControl;
		public System.Threading.Timer Timer;
	}
}
