/*
 * Shows a loaded web page as a teleprompter: a docked vertical scroll bar and a timer scroll the
 * page, one pixel per step. When a document finishes loading, the control caches its document,
 * root element, script window and the element named "Content", then raises BrowserReady. Only
 * after that do the content setters take effect; Run, Stop and Reset are meant to be called after
 * it too. Changing the text or font size recomputes the content height and the scroll bar range.
 * Each timer tick moves the scroll bar by one and routes the new value through the same handler
 * the user's scroll bar drags use.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text.RegularExpressions;
using AxSHDocVw;
using mshtml;

using NorveBex.Controls.Forms.Style;
using Microsoft.Win32;

namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Summary description for Teleprompter.
	/// </summary>
	[Designer(typeof(TeleprompterDesigner))]
	public class TeleprompterControl : AxSHDocVw.AxWebBrowser, solmerel.NET.Common.Controls.Teleprompter.ITeleprompter
	{
		public event BrowserReadyEventHandler BrowserReady;

		#region Private consts
	
		private const RegexOptions REGEX_HEIGHT_PATTERN_OPTIONS = RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
		/// <summary>
		/// Matches one pixel height declaration inside the style text, for example "height:
		/// 480px;", so it can be stripped before the content is measured again.
		/// </summary>
		private const string REGEX_HEIGHT_PATTERN				   = @"height: (?<Value>[0-9]{1,})px;";

		/// <summary>
		/// Formats one colour channel as two lowercase hex digits, for example 10 becomes "0a".
		/// </summary>
		private const string TUPEL_FORMAT							   = "{0:x2}";

		#endregion

		#region Designer variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer scrollTimer;

		#endregion
		
		#region Private instance fields

		/// <summary>
		/// Tick delay minus one, derived from ScrollSpeed as 127 minus the speed.
		/// </summary>
		private sbyte m_scrollTimerInterval;
		/// <summary>
		/// Height given to the content element, written by setContentHeight.
		/// </summary>
		private int m_maxOffset;

		private mshtml.HTMLWindow2Class m_window2;
		private mshtml.HTMLDocumentClass m_document;
		private mshtml.HTMLHtmlElementClass m_element;
		private mshtml.HTMLDivElementClass m_contendElement;
	
		#endregion
		
		private VScrollBar vScrollBar;
		private ScrollEventArgs m_scrollEventArgs;
		#region Public properties
		
	

		[Localizable( false )]
		[Browsable( false )]
		public string ContentText
		{
			get
			{
				if(m_contendElement == null)
					return string.Empty;

				return m_contendElement.innerText;
			}
			set
			{
				if(m_contendElement != null)
				{
					m_contendElement.innerText = value;
					this.setContentHeight();
				}
			}
		}
		
		[Localizable( false )]
		[Browsable( false )]
		public byte FontSize
		{
			get
			{
				// The style value is expected to be a string ending in "px"; for example "24px"
				// gives 24.
				if(m_contendElement != null && m_contendElement.style.fontSize != null)
				{
					string owner = (string) m_contendElement.style.fontSize;
					return byte.Parse( owner.Substring( 0, owner.IndexOf( "px" ) ) );
				}

				return 0;
			}
			set
			{
				if(m_contendElement != null)
				{
					// Writing the size changes the line heights, so the scroll range is
					// recomputed.
					m_contendElement.style.fontSize = value;
					this.setContentHeight();
				}
			}
		}

		[Localizable( false )]
		[Browsable( false )]
		public Color ContentForeColor
		{
			get
			{
				return this.ForeColor;
			}
			set
			{
				// Writes to the page go through the content element, while the getter reads the
				// control's own ForeColor; the two only stay in step once a document is loaded.
				if(m_contendElement != null)
				{
					m_contendElement.style.color = TeleprompterControl.GetHtmlColor( value );
					this.ForeColor = value;
				}
			}
		}

		[Localizable( false )]
		[Browsable( false )]
		public Color ContentBackColor
		{
			get
			{
				return this.BackColor;
			}
			set
			{
				if(m_element != null)
				{
					m_element.style.backgroundColor = TeleprompterControl.GetHtmlColor( value );
					this.BackColor = value;
				}
			}
		}

		[Localizable( false )]
		[Browsable( false )]
		public sbyte ScrollSpeed
		{
			get
			{
				// Inverts the stored interval, so a larger speed means a shorter tick.
				return (sbyte)(127 - m_scrollTimerInterval);
			}
			set
			{
				// Zero or negative values reset the stored interval and leave the timer's interval
				// as it was.
				if(value <= 0)
				{
					m_scrollTimerInterval = 0;
					return;
				}
				
				// For example, a speed of 100 stores 27, and the timer ticks every 28 ms; the
				// added one keeps the interval above zero when the speed is 127.
				m_scrollTimerInterval = (sbyte)(127 - value);
				scrollTimer.Interval = m_scrollTimerInterval + 1;
			}
		}
		
		#endregion
		
		#region Constructors
		
		public TeleprompterControl() : base()
		{
			Init();
		}
	
		public TeleprompterControl(IContainer container) : base()
		{
			Init();
			container.Add(this);
		}
		
		private void Init()
		{
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// Registry key opened here is not used further in this method.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software",false).OpenSubKey("Wow6432Node",false);
			AppFaceNET.SkinWindowSet((IntPtr)vScrollBar.Handle,AppFaceNET.SkinType.ssms2005BlackGradient);
									
			// The scroll bar is added as a child and brought in front of the browser surface, so
			// it stays visible at the right edge.
			this.Controls.Add(this.vScrollBar);
			this.vScrollBar.BringToFront();
			this.DocumentComplete+=new DWebBrowserEvents2_DocumentCompleteEventHandler(TeleprompterControl_DocumentComplete);
		}
		#endregion
		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.scrollTimer = new System.Windows.Forms.Timer(this.components);
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// scrollTimer
			// 
			this.scrollTimer.Tick += new System.EventHandler(this.scrollTimer_Tick);
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = DockStyle.Right;
			this.vScrollBar.Location = new System.Drawing.Point(131, 17);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		#region Protected overriden members
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
				if(this.scrollTimer != null)
				{
					this.scrollTimer.Dispose();
				}
				
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Public methods

		public override void Navigate(string url)
		{			
			base.Navigate(url);
		}

		public void Run()
		{
			// When the last run reached the end, the position is rewound to the top so the text
			// starts again.
			if( this.vScrollBar.Value == this.m_contendElement.scrollHeight )
				this.vScrollBar.Value = 0;

			this.scrollTimer.Enabled = true;
		}

		public void Stop()
		{
			this.scrollTimer.Enabled = false;
		}

		public void Reset()
		{
			if(m_window2 != null)
			{
				// Scrolls the page itself; the scroll bar position is set separately below.
				m_window2.scroll(0,0);
			}

			this.vScrollBar.Value = 0;
		}
		#endregion

		private void TeleprompterControl_DocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			this.m_document	 = (HTMLDocumentClass)this.Document;
			this.m_element		= (HTMLHtmlElementClass)this.m_document.documentElement;
			this.m_window2	= (HTMLWindow2Class)this.m_document.Script;
			
			// The page must contain an element named "Content"; the text, font and height code all
			// act on it.
			object owner 		= this.m_document.all.item( "Content", null );
			this.m_contendElement = (HTMLDivElementClass) owner;

			// Subscribers learn that the DOM is ready and the properties can now be set.
			if(BrowserReady != null)
				BrowserReady( this, EventArgs.Empty );
		}

		#region Private methods

		private void setContentHeight()
		{
			// Top margin grows with the font size, e.g. 16 + 24 = 40 for a 24 px font.
			this.m_element.style.marginTop = 16 + this.FontSize;

			if(this.m_contendElement.style.height != null)
			{
				// Removes the old fixed height so that offsetHeight below measures the text's
				// natural height and does not grow with each call.
				this.m_contendElement.style.cssText = Regex.Replace( m_contendElement.style.cssText, REGEX_HEIGHT_PATTERN, string.Empty, REGEX_HEIGHT_PATTERN_OPTIONS );
			}


			// Adds the parent's height to the content height, so scrolling can run on until the
			// text has left the view.
			this.m_maxOffset = this.m_contendElement.offsetHeight + this.m_contendElement.offsetParent.offsetHeight;
			this.m_contendElement.style.height = this.m_maxOffset;
			
			this.vScrollBar.Maximum = this.m_contendElement.scrollHeight;
		}
	
		#endregion
		
		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if( this.m_window2 != null )
			{
				// Clamps the requested position to the scroll bar's Maximum before scrolling the
				// page.
				this.m_window2.scroll( 0, e.NewValue <= this.vScrollBar.Maximum ? e.NewValue : this.vScrollBar.Maximum );
			}
		}

		private void scrollTimer_Tick(object sender, EventArgs e)
		{
			// Stops once the scroll bar reaches the content's scroll height; Run then rewinds on
			// the next start.
			if(this.vScrollBar.Value == this.m_contendElement.scrollHeight )
			{
				this.scrollTimer.Enabled = false;
				return;
			}

			this.vScrollBar.Value += 1;
			// Builds a synthetic scroll event so the page scrolls through the same clamping path
			// as a user drag.
			this.m_scrollEventArgs = new ScrollEventArgs( ScrollEventType.ThumbPosition, this.vScrollBar.Value );
			this.vScrollBar_Scroll( this.vScrollBar, m_scrollEventArgs );	
		}

		public static string GetHtmlColor( Color color )
		{
			string newColor = "#";

			// For example, a colour of (255, 128, 0) yields "#ff8000"; alpha is dropped.
			newColor += string.Format( TUPEL_FORMAT, color.R );
			newColor += string.Format( TUPEL_FORMAT, color.G );
			newColor += string.Format( TUPEL_FORMAT, color.B );

			return newColor;
		}

	}
}
