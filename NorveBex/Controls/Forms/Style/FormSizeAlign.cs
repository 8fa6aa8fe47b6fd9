/*
 * Pins a form to one fixed size taken from a control's size. When the caller forwards a
 * WM_GETMINMAXINFO message to HandleWindowsMessage, the size is worked out again from the adjust
 * control's current Width and Height, fixed margins and the height of a StatusBar on the form.
 * That size is then written as both the minimum and the maximum track size, so the window cannot
 * be dragged larger or smaller. Nothing here hooks the form, so messages must be passed in by the
 * owner, for example from its WndProc.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NorveBex.Controls.Forms.Style;
namespace NorveBex.Controls.Forms.Style
{
	/// <summary>
	/// 表示此FormSizeAlign对 Form.Size属性的强制调整操作等价功能
	/// </summary>
	public class FormSizeAlign
	{
		public const int WM_GETMINMAXINFO = 0x0024;

		private Control  formAdjustControl;//窗体调用控件(用户控件).
		private Form form ;//调用控件的当前的窗体.
		private Size size;//当前窗体根据控件做出调整之后获得的Size值.

		public System.Windows.Forms.Form Form
		{
			get{ return form ;}
		}

		public Control FormAdjustControl
		{
			get{ return formAdjustControl ;}
			set{ formAdjustControl = value;}
		}

		public FormSizeAlign(Form form,Control formAdjustControl)
		{
			this.form = form;
			this.formAdjustControl = formAdjustControl;
		}

		/// <summary>
		/// Sequential layout lets GetLParam and StructureToPtr map this struct field for field onto
		/// the native MINMAXINFO, which is five POINT values in this order, so reordering the
		/// fields would misplace the sizes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct POINTAPI
		{
			private int x;
			/// <summary>
			/// x属性表示水平方向的距离.
			/// </summary>
			public int X
			{
				get{return x;}
			}
			private int y;
			/// <summary>
			/// y属性垂直方向的距离.
			/// </summary>	
			public int Y
			{
				get{return y;}
			}
			public POINTAPI(int x,int y)
			{
				this.x = x;
				this.y = y;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MINMAXINFO
		{
			private POINTAPI ptReserved;
			public POINTAPI PtReserved
			{
				get{return ptReserved;}
			}
			private POINTAPI ptMaxSize;
			public POINTAPI PtMaxSize
			{
				get{return ptMaxSize;}
			}
			private POINTAPI ptMaxPosition;
			public POINTAPI PtMaxPosition
			{
				get{return ptMaxPosition;}
			}
			private POINTAPI ptMinTrackSize;
			public POINTAPI PtMinTrackSize
			{
				get{return ptMinTrackSize;}
			}
			private POINTAPI ptMaxTrackSize;
			public POINTAPI PtMaxTrackSize
			{
				get{return ptMaxTrackSize;}
			}
			public MINMAXINFO(POINTAPI ptReserved,POINTAPI ptMaxSize,POINTAPI ptMaxPosition,POINTAPI ptMinTrackSize,POINTAPI ptMaxTrackSize)
			{
				this.ptReserved     = ptReserved;
				this.ptMaxSize      = ptMaxSize;
				this.ptMaxPosition  = ptMaxPosition;
				this.ptMinTrackSize = ptMinTrackSize;
				this.ptMaxTrackSize = ptMaxTrackSize;
			}
		}
		/// <summary>
		/// 获得当前的窗体可以设置的Size.
		/// </summary>
		/// <returns></returns>
		private Size getMinMaxSize()
		{
			const int space = 11; //宽度差,增加的差值11.
			const int space1 = 50;//高度差,增加的差值50.
			int width  = this.FormAdjustControl.Width;//调整宽度值.
			int height = this.FormAdjustControl.Height; //调整高度值.
			int statuBarHeigt = 0;
			// Only direct children of the form are checked, so a status bar nested in a panel adds
			// nothing, and if several match, the last in Controls order wins.
			foreach (Control c in this.Form.Controls)
			{
				if(c is StatusBar)
				{
					statuBarHeigt = c.Height;
				}
			}
			// For a 400x300 control and a 22-pixel status bar, the height becomes 300+22+3 = 325,
			// and the returned size is 411x375.
			height += statuBarHeigt+3 ;
			return new Size(width  + space , height + space1);
		}

		/// <summary>
		/// 只要调用了这一个方法就可以进行对 Size 的设置操作 ,将它作为处理的方法
		/// </summary>
		/// <param name="m"></param>
		public void HandleWindowsMessage(Message m)
		{
			// Any other message is ignored, and m.Result is never changed.
			if (m.Msg == WM_GETMINMAXINFO)
			{
				// GetLParam returns a managed copy, so Windows sees no edit until the copy is
				// written back below.
				MINMAXINFO minMaxInfo = (MINMAXINFO) m.GetLParam(typeof(MINMAXINFO));
				//强迫调整最大Size.
				size = getMinMaxSize();
				
				POINTAPI ptMinTrackSize = new POINTAPI(size.Width, size.Height);
				POINTAPI ptMaxTrackSize = new POINTAPI(size.Width, size.Height);

				// The reserved point and the maximized size and position are carried over
				// unchanged; only the two track sizes are replaced, and both hold the same value.
				minMaxInfo = new MINMAXINFO(minMaxInfo.PtReserved, 
					minMaxInfo.PtMaxSize, 
					minMaxInfo.PtMaxPosition, 
					ptMinTrackSize, 
					ptMaxTrackSize);

				// Writes the edited copy back into the native buffer that the message points to;
				// with fDeleteOld true the marshaler frees what the old structure held, which for
				// plain ints is nothing.
				Marshal.StructureToPtr(minMaxInfo, m.LParam, true);
			}

		}
	}
}
