/*
 * Hosts a TeleprompterControl in a form with its own controls for font size, scroll speed, text
 * colors and three window modes: eye-to-eye, docked and sizable. Content, color, font and speed
 * properties pass through to the control and keep the matching controls on the form in sync.
 * SetTeleprompterMode is the single path for mode changes. It raises a cancellable changing event,
 * applies size, location, border and skin, and then raises a changed event. An optional overlay
 * form, the highlighter, is created and disposed through DisplayHighlighter. Its position and size
 * are recomputed from the control's location and the current font size whenever the form is
 * resized or the font size changes.
 */
namespace solmerel.NET.Common.Controls.Teleprompter
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using solmerel.NET.Resources;
	using solmerel.NET.Components;
	using solmerel.NET.Diagnostics;
	using Microsoft.Win32;
	using NorveBex.Controls.Forms.Style;

	/// <summary>
	/// Represents a <b>Windows.Forms.Form</b> providing access to a
	/// <b>TeleprompterControl</b>. <br/>
	/// E.g. the form can resized, position depending on a certain screen
	/// or eye-to-eye.
	/// </summary>
	public class TeleprompterForm : Form, ITeleprompter
	{
		#region CONSTS
		/// <summary>
		/// Short name of the embedded bitmap; the constructor resolves it to a full manifest name,
		/// and the DisplayHighlighter setter loads the image from that name.
		/// </summary>
		private const string HIGHLIGHTER_BITMAP_RESOURCE_NAME	= "Highlight.png";
		/// <summary>
		/// Used twice: as the short name of the embedded page, and as the file name the page is
		/// written to in the working directory, where Load navigates.
		/// </summary>
		private const string TELEPROMPTER_PAGE_RESOURCE_NAME	= "TeleprompterPage.html";
		/// <summary>
		/// Win32 message sent when a move or resize loop ends; WndProc reacts to it.
		/// </summary>
		private const int WM_EXITSIZEMOVE						= 0x0232;
		#endregion

		#region MEMBERS
		/// <summary>
		/// Starts as Sizable and is written only at the end of a completed SetTeleprompterMode
		/// case, so a cancelled change leaves it untouched.
		/// </summary>
		private TeleprompterMode m_Mode;
		/// <summary>
		/// Overlay window; it is null or disposed while the highlighter is off, and only the
		/// DisplayHighlighter setter creates or disposes it.
		/// </summary>
		private PerPixelAlphaForm m_highlighterForm;

		/// <summary>
		/// Full manifest resource name, resolved once in the constructor.
		/// </summary>
		private readonly string s_highlighterResourceName;
		/// <summary>
		/// Directory that receives the extracted page; it is Application.StartupPath when the
		/// constructor gets an empty string.
		/// </summary>
		private readonly string s_workingDirectory;
		private readonly Size s_eyeToEyeSize;
		private readonly Size s_defaultSize;

		/// <summary>
		/// Read by owner_LocationChanged; when true, the setter has created the overlay, so the
		/// field is not null there.
		/// </summary>
		private bool m_displayHighlighter;
		/// <summary>
		/// True from the start of SetTeleprompterMode until it either returns on cancel or
		/// finishes.
		/// </summary>
		private bool m_modeChanging;
		/// <summary>
		/// Set on Win98 or WinME, together with hiding the checkbox; the DisplayHighlighter setter
		/// then ignores every assignment.
		/// </summary>
		private bool m_osLowerThanXP;
		#endregion

		#region EVENTS
		/// <summary>
		/// Fired, when the <see cref="P:Mode"/> of the form is changing.
		/// </summary>
		public event TeleprompterModeChangingEventHandler TeleprompterModeChanging;

		/// <summary>
		/// Fired, when the <see cref="P:Mode"/> of the form was changed successfully.
		/// </summary>
		public event TeleprompterModeChangedEventHandler TeleprompterModeChanged;
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Gets or sets an indicator, which defines whether a marker should be
		/// displayed over the <b>TeleprompterForm</b>,
		/// to show a speaker his position within the page.
		/// </summary>
		public bool DisplayHighlighter
		{
			get
			{
				return this.m_displayHighlighter;
			}
			set
			{
				// With the flag set and the checkbox hidden, the setter returns at once and
				// m_displayHighlighter stays false.
				if (this.m_osLowerThanXP && !this.textMarkerCheckBox.Visible)
					return;

				if (!value)
				{
					// Teardown only happens when a live overlay exists; otherwise false is simply
					// stored below.
					if ((this.m_highlighterForm != null) && !this.m_highlighterForm.IsDisposed )
					{
						this.m_highlighterForm.Dispose();
						this.m_highlighterForm = null;

						// The handler is detached while Checked is set from code, because
						// textMarkerCheckBox_CheckedChanged toggles DisplayHighlighter and would
						// flip the value straight back.
						this.textMarkerCheckBox.CheckedChanged -= new EventHandler(this.textMarkerCheckBox_CheckedChanged);
						this.textMarkerCheckBox.Checked = false;
						this.textMarkerCheckBox.CheckedChanged += new EventHandler(this.textMarkerCheckBox_CheckedChanged);
					}
				}
				else
				{
					// Setting true while a live overlay already exists creates nothing new.
					if ((this.m_highlighterForm == null) || this.m_highlighterForm.IsDisposed)
					{
						this.m_highlighterForm = new PerPixelAlphaForm();

						Stream s							= typeof(TeleprompterForm).Assembly.GetManifestResourceStream(this.s_highlighterResourceName);
						System.Drawing.Image image		    = System.Drawing.Image.FromStream(s);
						this.m_highlighterForm.SetBitmap((Bitmap) image, (byte)200);

						// Position and size are computed before Show, so the overlay first appears
						// at the line that matches the current font size.
						this.CalcHighlighterPosition(this.FontSize);
						this.CalcHighlighterSize(this.FontSize);

						// Making this form the owner keeps the overlay with this form as an owned
						// window; OwnerControl hands it the control it lies over.
						this.m_highlighterForm.Owner		= this;
						this.m_highlighterForm.OwnerControl	= this.teleprompterControl;
						
						this.m_highlighterForm.Show();

						// Same detach and reattach as above, so that checking the box from code
						// does not toggle the highlighter off again.
						this.textMarkerCheckBox.CheckedChanged -= new EventHandler(this.textMarkerCheckBox_CheckedChanged);
						this.textMarkerCheckBox.Checked = true;
						this.textMarkerCheckBox.CheckedChanged += new EventHandler(this.textMarkerCheckBox_CheckedChanged);
					}
				}

				// Stored on every path, even when no overlay was created or disposed.
				this.m_displayHighlighter = value;
			}
		}
		/// <summary>
		/// Offsets the overlay from the control's location by 2 pixels in X and by 16 plus the font
		/// size in Y; for example, a location of (0, 40) and font size 20 give (2, 76). It does
		/// nothing while no overlay exists, so callers need no check.
		/// </summary>
		private void CalcHighlighterPosition(int offset)
		{
			if (this.m_highlighterForm == null)
				return;

			Point p		= this.teleprompterControl.Location;
			p.X		   += 2;
			p.Y		   += 16 + offset;

			this.m_highlighterForm.PositionOffset	= p;
		}
		/// <summary>
		/// The width comes from the vertical scroll bar width plus 2, replacing the control's
		/// width. The height is 10 plus the font size, or 50 when the size is 0. For example, font
		/// size 24 gives height 34. It does nothing without an overlay.
		/// </summary>
		private void CalcHighlighterSize(byte fontSize)
		{
			if (this.m_highlighterForm == null)
				return;

			Size s										= this.teleprompterControl.Size;
			s.Width										= SystemInformation.VerticalScrollBarWidth;

			if (fontSize > 0)
				s.Height									= 10 + fontSize;
			else
				s.Height									= 50;

			this.m_highlighterForm.FixedHeigth			= true;

			s.Width										+= 2;
			this.m_highlighterForm.SizeOffset			= s;
		}

		/// <summary>
		/// Gets or sets the mode of the <b>TeleprompterForm</b>.<p/>
		/// A mode describes how the Browser will appear. <br/>
		/// For further information, please refer to <see cref="T:TeleprompterMode"/>.
		/// </summary>
		/// <seealso cref="T:TeleprompterMode">TeleprompterMode enumeration</seealso>
		public TeleprompterMode Mode
		{
			get
			{ return this.m_Mode; }
			// The setter goes through SetTeleprompterMode, which a TeleprompterModeChanging
			// handler can cancel, so Mode can read the old value after an assignment.
			set
			{ this.SetTeleprompterMode(value); }
		}

		/// <summary>
		/// Returns an indicator, which defines, whether the Mode of the form is currently being changed.
		/// </summary>
		/// <seealso cref="M:SetTeleprompterMode"/>
		public bool ModeChanging
		{
			get { return this.m_modeChanging; }
			set { this.m_modeChanging = value; }
		}

		/// <summary>
		/// Gets or sets the form that owns the current <b>TeleprompterForm</b>.
		/// </summary>
		/// <value>
		/// The <see cref="Form"/> that owns the <b>TeleprompterForm</b> or null if
		/// the <b>TeleprompterForm</b> has no owner.
		/// </value>
		new public Form Owner
		{
			get{ return base.Owner;	}
			set
			{
                // A new owner gets owner_LocationChanged attached; assigning null detaches it from
                // the current owner, which Dispose relies on.
                if (value != null)
                    value.LocationChanged += new EventHandler(owner_LocationChanged);
				else  if(base.Owner != null)
                    base.Owner.LocationChanged -= new System.EventHandler(this.owner_LocationChanged);

				// The base owner is set last, because the null branch above still needs the
				// previous owner.
				base.Owner = value;
			}
		}
		#endregion

		#region ITELEPROMPTER MEMBERS

		/// <summary>
		/// Internal event fired whenever the <b>Microsoft WebBrowser Control</b>
		/// is ready to call Javascript methods.
		/// <seealso cref="T:TeleprompterControl"/>
		/// <seealso cref="E:TeleprompterControl.BrowserReady"/>
		/// </summary>
		public event BrowserReadyEventHandler BrowserReady;

		/// <summary>
		/// Gets or sets the text the <b>TeleprompterControl</b> should present.
		/// </summary>
		/// <seealso cref="T:TeleprompterControl"/>
		[Localizable(false), Browsable(false)]
		public string ContentText
		{
			get
			{ return this.teleprompterControl.ContentText; }
			set
			{ this.teleprompterControl.ContentText = value; }
		}

		/// <summary>
		/// Gets or sets the size of the text the <b>TeleprompterControl</b> is
		/// displaying.
		/// </summary>
		/// <seealso cref="T:TeleprompterControl"/>
		public byte FontSize
		{
			get
			{ return this.teleprompterControl.FontSize; }
			set
			{
				// Besides the control, the setter refreshes the overlay geometry and the text box.
				// The text box shows the value read back from the control.
				this.teleprompterControl.FontSize = value;
				this.CalcHighlighterPosition(value);
				this.CalcHighlighterSize(value);

				// At 0 the decrement picture box is disabled, which keeps its click from stepping
				// the byte below zero.
				this.decrementFontSizePictureBox.Enabled= this.teleprompterControl.FontSize > 0;
				this.fontSizeTextBox.Text				= this.teleprompterControl.FontSize.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of output text the <b>TeleprompterControl</b> is
		/// displaying.
		/// </summary>
		/// <seealso cref="T:TeleprompterControl"/>
		public Color ContentForeColor
		{
			get
			{ return this.teleprompterControl.ContentForeColor; }
			set
			{
				this.teleprompterControl.ContentForeColor = value;
				// The label doubles as a color swatch; the color click handlers and
				// teleprompterControl_BrowserReady read it back.
				this.foreColorLabel.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of output text the <b>TeleprompterControl</b> is
		/// displaying.
		/// </summary>
		/// <seealso cref="T:TeleprompterControl"/>
		public Color ContentBackColor
		{
			get
			{ return this.teleprompterControl.ContentBackColor; }
			set
			{
				this.teleprompterControl.ContentBackColor = value;
				this.backColorLabel.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the scrolling speed as sbyte value.
		/// </summary>
		public sbyte ScrollSpeed
		{
			get
			{ return this.teleprompterControl.ScrollSpeed;  }
			set
			{
				this.teleprompterControl.ScrollSpeed = value;
				// The track bar must accept the value, since an out-of-range Value throws; its
				// Maximum of 127 equals sbyte.MaxValue.
				this.scrollSpeedTrackBar.Value = (int) value;
			}
		}

		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Initializes a new instance of the <b>TeleprompterForm</b> class.
		/// </summary>
		public TeleprompterForm(string workingDirectory)
		{
			//
			// Required for designer support
			//
			InitializeComponent();

			// Default initializing
			this.m_Mode		= TeleprompterMode.Sizable;

			// Extract highlighter resource in default or environment directory
			Assembly b	= typeof(TeleprompterForm).Assembly;

			// SearchResource turns the short name into the full manifest name that
			// GetManifestResourceStream needs later.
			this.s_highlighterResourceName	= RessourceExtractor.SearchResource(b, HIGHLIGHTER_BITMAP_RESOURCE_NAME);
			this.s_workingDirectory			= workingDirectory.Length > 0 ? workingDirectory : Application.StartupPath;

			// Exract Teleprompter webpage
			string name		= RessourceExtractor.SearchResource(b, TELEPROMPTER_PAGE_RESOURCE_NAME);
			// The page is written out on every construction, so the existence check in Load finds
			// it.
			RessourceExtractor.ExtractFile(b, name
				, Path.Combine(this.s_workingDirectory, TELEPROMPTER_PAGE_RESOURCE_NAME));

			// Initialize eye-to-eye and default size
			this.s_eyeToEyeSize			= new Size(405, 375);
			// Its height of 254 matches the height used in Docked mode.
			this.s_defaultSize			= new Size(680, 254);

			solmerel.NET.Diagnostics.OSDiagnosticUtility.OSInfo os	= new solmerel.NET.Diagnostics.OSDiagnosticUtility.OSInfo();
			if( os.IsWin98 || os.IsWinME )
			{
				this.textMarkerCheckBox.Visible = false;
				this.m_osLowerThanXP			= true;
			}

			// Colors can only be pushed into the page once the browser reports it is ready, which
			// this handler does.
			this.teleprompterControl.BrowserReady += new BrowserReadyEventHandler(teleprompterControl_BrowserReady);
		}
		#endregion

		#region DISPOSE
		/// <summary>
		/// Disposes all used resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// Dispose highlighter
				if (this.teleprompterControl != null)
					this.DisplayHighlighter = false;

				// Dispose eventhandling
				this.Owner						= null;
			}
			base.Dispose( disposing );
		}
		#endregion

		#region WINDOWS CODE GENERATED
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar scrollSpeedTrackBar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox incrementFontSizePictureBox;
		private System.Windows.Forms.PictureBox decrementFontSizePictureBox;
		private solmerel.NET.Components.TextBoxExtended fontSizeTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label foreColorLabel;
		private System.Windows.Forms.Label backColorLabel;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Panel hiderPanel;
		private TeleprompterButton seeEyeToEyeButton;
		private TeleprompterButton dockButton;
		private TeleprompterButton sizableButton;
		private TeleprompterButton closeEyeToEyeButton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel textControlPanel;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel;
		/// <summary>
		/// Its CheckedChanged toggles DisplayHighlighter, and the setter sets Checked itself with
		/// the handler detached.
		/// </summary>
		private System.Windows.Forms.CheckBox textMarkerCheckBox;
		private System.Windows.Forms.PictureBox decrementTextSpeedPictureBox;
		private System.Windows.Forms.PictureBox incrementScrollSpeedPictureBox;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Target of all content properties and ITeleprompter calls on this form.
		/// </summary>
		private TeleprompterControl teleprompterControl;

		#region INITIALIZE COMPONENTTS
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components									= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources	= new System.ComponentModel.ComponentResourceManager(typeof(TeleprompterForm));

			this.label1										= new System.Windows.Forms.Label();
			this.scrollSpeedTrackBar						= new System.Windows.Forms.TrackBar();
			this.incrementFontSizePictureBox				= new System.Windows.Forms.PictureBox();
			this.decrementFontSizePictureBox				= new System.Windows.Forms.PictureBox();
			this.fontSizeTextBox							= new solmerel.NET.Components.TextBoxExtended();
			this.decrementTextSpeedPictureBox				= new System.Windows.Forms.PictureBox();
			this.incrementScrollSpeedPictureBox				= new System.Windows.Forms.PictureBox();
			this.label2										= new System.Windows.Forms.Label();
			this.label3										= new System.Windows.Forms.Label();
			this.statusBar									= new System.Windows.Forms.StatusBar();
			this.statusBarPanel								= new System.Windows.Forms.StatusBarPanel();
			this.panel1										= new System.Windows.Forms.Panel();
			this.panel2										= new System.Windows.Forms.Panel();
			this.textControlPanel							= new System.Windows.Forms.Panel();
			this.teleprompterControl						= new solmerel.NET.Common.Controls.Teleprompter.TeleprompterControl(this.components);
			this.seeEyeToEyeButton							= new solmerel.NET.Common.Controls.Teleprompter.TeleprompterButton();
			this.foreColorLabel								= new System.Windows.Forms.Label();
			this.backColorLabel								= new System.Windows.Forms.Label();
			this.colorDialog								= new System.Windows.Forms.ColorDialog();
			this.hiderPanel									= new System.Windows.Forms.Panel();
			this.label4										= new System.Windows.Forms.Label();
			this.label6										= new System.Windows.Forms.Label();
			this.textMarkerCheckBox							= new System.Windows.Forms.CheckBox();
			this.dockButton									= new solmerel.NET.Common.Controls.Teleprompter.TeleprompterButton();
			this.sizableButton								= new solmerel.NET.Common.Controls.Teleprompter.TeleprompterButton();
			this.closeEyeToEyeButton						= new solmerel.NET.Common.Controls.Teleprompter.TeleprompterButton();

			this.toolTip									= new System.Windows.Forms.ToolTip(this.components);

			((System.ComponentModel.ISupportInitialize)this.scrollSpeedTrackBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.incrementFontSizePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.decrementFontSizePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.decrementTextSpeedPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.incrementScrollSpeedPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.textControlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teleprompterControl)).BeginInit();
			this.hiderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BorderStyle				  = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Name					  = "label1";
			// 
			// scrollSpeedTrackBar
			// 
			resources.ApplyResources(this.scrollSpeedTrackBar, "scrollSpeedTrackBar");
			this.scrollSpeedTrackBar.Maximum			= 127;
			this.scrollSpeedTrackBar.Name				= "scrollSpeedTrackBar";
			this.scrollSpeedTrackBar.SmallChange		= 5;
			this.scrollSpeedTrackBar.TickFrequency		= 10;
			this.scrollSpeedTrackBar.TickStyle			= System.Windows.Forms.TickStyle.Both;
			this.scrollSpeedTrackBar.Value				= 90;
			this.scrollSpeedTrackBar.Scroll				+= new System.EventHandler(this.scrollSpeedTrackBar_Scroll);
			// 
			// incrementFontSizePictureBox
			// 
			resources.ApplyResources(this.incrementFontSizePictureBox, "incrementFontSizePictureBox");
			this.incrementFontSizePictureBox.Cursor		= System.Windows.Forms.Cursors.Hand;
			this.incrementFontSizePictureBox.Name		= "incrementFontSizePictureBox";
			this.incrementFontSizePictureBox.TabStop	= false;
			this.incrementFontSizePictureBox.Click		+= new System.EventHandler(this.incrementFontSizePictureBox_Click);
			// 
			// decrementFontSizePictureBox
			// 
			resources.ApplyResources(this.decrementFontSizePictureBox, "decrementFontSizePictureBox");
			this.decrementFontSizePictureBox.Cursor		= System.Windows.Forms.Cursors.Hand;
			this.decrementFontSizePictureBox.Name		= "decrementFontSizePictureBox";
			this.decrementFontSizePictureBox.TabStop	= false;
			this.decrementFontSizePictureBox.Click		+= new System.EventHandler(this.decrementFontSizePictureBox_Click);
			// 
			// fontSizeTextBox
			// 
			resources.ApplyResources(this.fontSizeTextBox, "fontSizeTextBox");
			this.fontSizeTextBox.Name					= "fontSizeTextBox";
			this.fontSizeTextBox.KeyPress				+= new System.Windows.Forms.KeyPressEventHandler(this.fontSizeTextBox_KeyPress);
			this.fontSizeTextBox.Validated				+= new System.EventHandler(this.fontSizeTextBox_Validated);
			// 
			// decrementTextSpeedPictureBox
			// 
			resources.ApplyResources(this.decrementTextSpeedPictureBox, "decrementTextSpeedPictureBox");
			this.decrementTextSpeedPictureBox.Cursor	= System.Windows.Forms.Cursors.Hand;
			this.decrementTextSpeedPictureBox.Name		= "decrementTextSpeedPictureBox";
			this.decrementTextSpeedPictureBox.TabStop	= false;
			this.decrementTextSpeedPictureBox.Click		+= new System.EventHandler(this.decrementTextSpeedPictureBox_Click);
			// 
			// incrementScrollSpeedPictureBox
			// 
			resources.ApplyResources(this.incrementScrollSpeedPictureBox, "incrementScrollSpeedPictureBox");
			this.incrementScrollSpeedPictureBox.Cursor	= System.Windows.Forms.Cursors.Hand;
			this.incrementScrollSpeedPictureBox.Name	= "incrementScrollSpeedPictureBox";
			this.incrementScrollSpeedPictureBox.TabStop	= false;
			this.incrementScrollSpeedPictureBox.Click	+= new System.EventHandler(this.incrementScrollSpeedPictureBox_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name							= "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name							= "label3";
			// 
			// statusBar
			// 
			resources.ApplyResources(this.statusBar, "statusBar");
			this.statusBar.Name							= "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusBarPanel});
			this.statusBar.ShowPanels					= true;
			// 
			// statusBarPanel
			// 
			this.statusBarPanel.BorderStyle				= System.Windows.Forms.StatusBarPanelBorderStyle.None;
			resources.ApplyResources(this.statusBarPanel, "statusBarPanel");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.decrementTextSpeedPictureBox);
			this.panel1.Controls.Add(this.incrementScrollSpeedPictureBox);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.scrollSpeedTrackBar);
			this.panel1.Name							= "panel1";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.incrementFontSizePictureBox);
			this.panel2.Controls.Add(this.decrementFontSizePictureBox);
			this.panel2.Controls.Add(this.fontSizeTextBox);
			this.panel2.Name							= "panel2";
			// 
			// textControlPanel
			// 
			resources.ApplyResources(this.textControlPanel, "textControlPanel");
			this.textControlPanel.Controls.Add(this.panel2);
			this.textControlPanel.Controls.Add(this.panel1);
			this.textControlPanel.Name					= "textControlPanel";
			// 
			// teleprompterControl
			// 
			resources.ApplyResources(this.teleprompterControl, "teleprompterControl");
			// 
			// seeEyeToEyeButton
			// 
			resources.ApplyResources(this.seeEyeToEyeButton, "seeEyeToEyeButton");
			this.seeEyeToEyeButton.FocusBorderOffset	= new System.Drawing.Size(2, 1);
			this.seeEyeToEyeButton.HoverCenterBitmap	= (System.Drawing.Bitmap)(resources.GetObject("seeEyeToEyeButton.HoverCenterBitmap"));
			this.seeEyeToEyeButton.Name					= "seeEyeToEyeButton";
			this.seeEyeToEyeButton.NormalCenterBitmap	= (System.Drawing.Bitmap)(resources.GetObject("seeEyeToEyeButton.NormalCenterBitmap"));
			this.seeEyeToEyeButton.PressedCenterBitmap	= (System.Drawing.Bitmap)(resources.GetObject("seeEyeToEyeButton.PressedCenterBitmap"));
			this.toolTip.SetToolTip(this.seeEyeToEyeButton, resources.GetString("seeEyeToEyeButton.ToolTip"));
			((solmerel.NET.Components.ImageButton.ButtonBase)(this.seeEyeToEyeButton)).ToolTipUnique = null;
			this.seeEyeToEyeButton.Click				+= new System.EventHandler(this.seeEyeToEyeButton_Click);
			// 
			// foreColorLabel
			// 
			resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
			this.foreColorLabel.BackColor				= System.Drawing.Color.White;
			this.foreColorLabel.BorderStyle				= System.Windows.Forms.BorderStyle.FixedSingle;
			this.foreColorLabel.Cursor					= System.Windows.Forms.Cursors.Hand;
			this.foreColorLabel.Name					= "foreColorLabel";
			this.foreColorLabel.Click					+= new System.EventHandler(this.foreColorLabel_Click);
			// 
			// backColorLabel
			// 
			resources.ApplyResources(this.backColorLabel, "backColorLabel");
			this.backColorLabel.BackColor				= System.Drawing.Color.Black;
			this.backColorLabel.BorderStyle				= System.Windows.Forms.BorderStyle.FixedSingle;
			this.backColorLabel.Cursor					= System.Windows.Forms.Cursors.Hand;
			this.backColorLabel.Name					= "backColorLabel";
			this.backColorLabel.Click					+= new System.EventHandler(this.backColorLabel_Click);
			// 
			// hiderPanel
			// 
			resources.ApplyResources(this.hiderPanel, "hiderPanel");
			this.hiderPanel.Controls.Add(this.label4);
			this.hiderPanel.Controls.Add(this.foreColorLabel);
			this.hiderPanel.Controls.Add(this.backColorLabel);
			this.hiderPanel.Controls.Add(this.label6);
			this.hiderPanel.Controls.Add(this.textMarkerCheckBox);
			this.hiderPanel.Controls.Add(this.dockButton);
			this.hiderPanel.Controls.Add(this.sizableButton);
			this.hiderPanel.Name						= "hiderPanel";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name							= "label4";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name							= "label6";
			// 
			// textMarkerCheckBox
			// 
			resources.ApplyResources(this.textMarkerCheckBox, "textMarkerCheckBox");
			this.textMarkerCheckBox.Name				= "textMarkerCheckBox";
			this.textMarkerCheckBox.CheckedChanged		+= new System.EventHandler(this.textMarkerCheckBox_CheckedChanged);
			// 
			// dockButton
			// 
			this.dockButton.FocusBorderOffset			= new System.Drawing.Size(2, 1);
			this.dockButton.HoverCenterBitmap			= (System.Drawing.Bitmap)(resources.GetObject("dockButton.HoverCenterBitmap"));
			resources.ApplyResources(this.dockButton, "dockButton");
			this.dockButton.Name						= "dockButton";
			this.dockButton.NormalCenterBitmap			= (System.Drawing.Bitmap)(resources.GetObject("dockButton.NormalCenterBitmap"));
			this.dockButton.PressedCenterBitmap			= (System.Drawing.Bitmap)(resources.GetObject("dockButton.PressedCenterBitmap"));
			this.toolTip.SetToolTip(this.dockButton, resources.GetString("dockButton.ToolTip"));
			((solmerel.NET.Components.ImageButton.ButtonBase)(this.dockButton)).ToolTipUnique = null;
			this.dockButton.Click						+= new System.EventHandler(this.dockButton_Click);
			// 
			// sizableButton
			// 
			this.sizableButton.FocusBorderOffset		= new System.Drawing.Size(2, 1);
			this.sizableButton.HoverCenterBitmap		= (System.Drawing.Bitmap)(resources.GetObject("sizableButton.HoverCenterBitmap"));
			resources.ApplyResources(this.sizableButton, "sizableButton");
			this.sizableButton.Name						= "sizableButton";
			this.sizableButton.NormalCenterBitmap		= (System.Drawing.Bitmap)(resources.GetObject("sizableButton.NormalCenterBitmap"));
			this.sizableButton.PressedCenterBitmap		= (System.Drawing.Bitmap)(resources.GetObject("sizableButton.PressedCenterBitmap"));
			this.toolTip.SetToolTip(this.sizableButton, resources.GetString("sizableButton.ToolTip"));
			((solmerel.NET.Components.ImageButton.ButtonBase)(this.sizableButton)).ToolTipUnique = null;
			this.sizableButton.Click					+= new System.EventHandler(this.sizableButton_Click);
			// 
			// closeEyeToEyeButton
			// 
			resources.ApplyResources(this.closeEyeToEyeButton, "closeEyeToEyeButton");
			this.closeEyeToEyeButton.FocusBorderOffset	= new System.Drawing.Size(2, 1);
			this.closeEyeToEyeButton.HoverCenterBitmap	= (System.Drawing.Bitmap)(resources.GetObject("closeEyeToEyeButton.HoverCenterBitmap"));
			this.closeEyeToEyeButton.Name				= "closeEyeToEyeButton";
			this.closeEyeToEyeButton.NormalCenterBitmap	= (System.Drawing.Bitmap)(resources.GetObject("closeEyeToEyeButton.NormalCenterBitmap"));
			this.closeEyeToEyeButton.PressedCenterBitmap= (System.Drawing.Bitmap)(resources.GetObject("closeEyeToEyeButton.PressedCenterBitmap"));
			this.toolTip.SetToolTip(this.closeEyeToEyeButton, resources.GetString("closeEyeToEyeButton.ToolTip"));
			((solmerel.NET.Components.ImageButton.ButtonBase)(this.closeEyeToEyeButton)).ToolTipUnique = null;
			this.closeEyeToEyeButton.Click				+= new System.EventHandler(this.closeEyeToEyeButton_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay					= 5000;
			this.toolTip.InitialDelay					= 100;
			this.toolTip.ReshowDelay					= 100;
			this.toolTip.ShowAlways						= true;
			// 
			// TeleprompterForm
			// 
			this.BackColor								= System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.textControlPanel);
			this.Controls.Add(this.seeEyeToEyeButton);
			this.Controls.Add(this.closeEyeToEyeButton);
			this.Controls.Add(this.hiderPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.teleprompterControl);
			this.KeyPreview								= true;
			this.MaximizeBox							= false;
			this.MinimizeBox							= false;
			this.Name									= "TeleprompterForm";
			this.ShowInTaskbar							= false;
			this.Load									+= new System.EventHandler(this.BrowserTeleprompterForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.scrollSpeedTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.incrementFontSizePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.decrementFontSizePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.decrementTextSpeedPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.incrementScrollSpeedPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.textControlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teleprompterControl)).EndInit();
			this.hiderPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		#endregion

		#region EVENT HANDLING

		/// <summary>
		/// Raising an <see cref="E:SizeChanged"/> event.<br/>
		/// Recalculates the position of the highlighter.
		/// </summary>
		/// <param name="e">Event arguments. </param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Only the overlay position is refreshed here; the overlay size depends on the font
			// size and scroll bar width, not on the form size.
			this.CalcHighlighterPosition(this.FontSize);
			base.OnSizeChanged (e);
		}

		/// <summary>
		/// Handles the LocationChanged event of owner forms,
		/// in order to keep the highlighter form with its owner.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void owner_LocationChanged(object sender, System.EventArgs e)
		{
			if (this.m_displayHighlighter)
			{
				// The overlay follows its owner: it is shown unless the owner is minimized.
				if (((Form)sender).WindowState != FormWindowState.Minimized)
					this.m_highlighterForm.Show();
				else
					this.m_highlighterForm.Hide();
			}
		}

		/// <summary>
		/// Attached only while in Sizable mode. It hides hiderPanel once its right edge reaches the
		/// right edge of textControlPanel, and it skips minimized and maximized states.
		/// </summary>
		private void TeleprompterForm_SizeChanged(object sender, EventArgs e)
		{
			if (this.WindowState != FormWindowState.Normal)
				return;

			this.hiderPanel.Visible = this.hiderPanel.Bounds.Right < this.textControlPanel.Bounds.Right;
		}

		private void BrowserTeleprompterForm_Load(object sender, System.EventArgs e)
		{
			string sKeyName		= "Software";
			string sSubKeyName	= "Wow6432Node";
			RegistryKey  subKey	= Registry.LocalMachine.OpenSubKey(sKeyName).OpenSubKey(sSubKeyName);

			NorveBex.Controls.Forms.Style.AppFaceNET.SkinWindowSet(this.Handle, AppFaceNET.SkinType.Gris);

			// Navigate to entry page
			string path			= Path.Combine(this.s_workingDirectory, TELEPROMPTER_PAGE_RESOURCE_NAME);
			// The page is expected from the extraction in the constructor; when it is missing,
			// Load throws instead of navigating.
			if (!File.Exists(path))
				throw new FileNotFoundException("File could not be found!", path);

			this.Navigate(path);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// KeyPreview is set in InitializeComponent, so Escape reaches the form even while a
			// child control has focus.
			if (e.KeyCode == Keys.Escape)
				this.Close();

			base.OnKeyDown (e);
		}
		#endregion

		#region ITELEPROMPTER IMPLEMENTATION
		/// <summary>
		/// Provides access to Internet Explorer's navigation method.
		/// </summary>
		/// <param name="url">Url to navigate to. </param>
		public void Navigate(string url)
		{
			// Run, Stop and Reset below forward in the same way; the control performs the actual
			// browser work.
			this.teleprompterControl.Navigate(url);
		}

		/// <summary>
		/// Corresponds to startInterval() in Javascript
		/// </summary>
		public void Run()
		{
			this.teleprompterControl.Run();
		}

		/// <summary>
		/// Corresponds to stopInterval() in Javascript
		/// </summary>
		public void Stop()
		{
			this.teleprompterControl.Stop();
		}

		/// <summary>
		/// Corresponds to resetScrolling() in Javascript
		/// </summary>
		public void Reset()
		{
            this.teleprompterControl.Reset();
		}
		#endregion

		#region HELPER METHODS

		private void teleprompterControl_BrowserReady(object sender, EventArgs e)
		{
			// The assignments push the swatch colors, white and black by designer default, into
			// the freshly loaded page.
			this.ContentForeColor	= this.foreColorLabel.BackColor;
			this.ContentBackColor	= this.backColorLabel.BackColor;

			if (this.BrowserReady != null)
				this.BrowserReady(this, EventArgs.Empty);
		}

		/// <summary>
		/// Each case asks TeleprompterModeChanging subscribers first; a cancel resumes layout,
		/// clears m_modeChanging and returns without raising TeleprompterModeChanged. Without
		/// subscribers, the location is (0, 0) and the Sizable size is s_defaultSize. An enum value
		/// that matches no case changes nothing but still raises TeleprompterModeChanged.
		/// </summary>
		private void SetTeleprompterMode(TeleprompterMode mode)
		{
			string sKeyName		= "Software";
			string sSubKeyName	= "Wow6432Node";
			// subKey is null when HKLM\Software has no Wow6432Node key; Docked and Sizable use
			// that to choose the skin.
			RegistryKey  subKey	= Registry.LocalMachine.OpenSubKey(sKeyName).OpenSubKey(sSubKeyName);
			
			Size currentSize	= this.s_defaultSize;
			Point currentLocation = Point.Empty;

			// Kept for the TeleprompterModeChanged arguments, since m_Mode is overwritten inside
			// the switch.
			TeleprompterMode oldMode	= this.m_Mode;

			this.m_modeChanging		    = true;
            this.SuspendLayout();
            // Layout of both windows is suspended, and every exit path resumes both.
            this.m_highlighterForm?.SuspendLayout();

			switch(mode)
			{
                case TeleprompterMode.EyeToEye:
                    {
                        if (this.TeleprompterModeChanging != null)
                        {
                            TeleprompterModeChangingEventArgs e = new TeleprompterModeChangingEventArgs(this.m_Mode, mode);
                            this.TeleprompterModeChanging(this, e);

                            if (e.Cancel)
                            {
                                this.ResumeLayout();
                                this.m_highlighterForm?.ResumeLayout();
                                this.m_modeChanging = false;
                                return;
                            }
                            else
                            {
                                // A non-empty NewLocation from the handler wins. Otherwise the
                                // form is centered on X, using MaximumSize.Width as it stands at
                                // this point, and Y stays 0.
                                if (!e.NewLocation.IsEmpty)
                                    currentLocation = e.NewLocation;
                                else
                                {
                                    // Calculate middle position to x-axes
                                    Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                                    int x = (int)System.Math.Round(workingArea.Width / 2d, 0);
                                    x -= (int)System.Math.Round(this.MaximumSize.Width / 2d, 0);
                                    currentLocation.X = x;
                                }
                            }
                        }

                        this.FormBorderStyle = FormBorderStyle.Sizable;
                        // Setting MaximumSize and Size to the same value pins the window to the
                        // eye-to-eye size.
                        this.MaximumSize = this.s_eyeToEyeSize;
                        this.Size = this.MaximumSize;
                        this.Location = currentLocation;
                        // Detaching the handler keeps later resizes from making hiderPanel visible
                        // again while in this mode.
                        this.SizeChanged -= new EventHandler(this.TeleprompterForm_SizeChanged);
                        this.hiderPanel.Visible = false;
                        this.seeEyeToEyeButton.Visible = false;
                        this.closeEyeToEyeButton.Visible = true;
                        this.dockButton.Enabled = true;
                        this.sizableButton.Enabled = true;

                        // m_Mode still holds the previous mode here, so the skin is switched only
                        // when leaving Docked.
                        if (this.m_Mode == TeleprompterMode.Docked)
                            NorveBex.Controls.Forms.Style.AppFaceNET.SkinWindowSet(this.Handle, AppFaceNET.SkinType.Azul);
                        // Reassigns the control's current font size, the same step WndProc takes
                        // after a move or resize ends.
                        this.teleprompterControl.FontSize = this.teleprompterControl.FontSize;
                        this.m_Mode = mode;
                        break;
                    }
                case TeleprompterMode.Docked:
                    {
                        // Docked reads neither NewSize nor NewLocation from the arguments; a
                        // handler can only cancel.
                        if (this.TeleprompterModeChanging != null)
                        {
                            TeleprompterModeChangingEventArgs e = new TeleprompterModeChangingEventArgs(this.m_Mode, mode);
                            this.TeleprompterModeChanging(this, e);

                            if (e.Cancel)
                            {
                                this.ResumeLayout();
                                this.m_highlighterForm?.ResumeLayout();
                                this.m_modeChanging = false;
                                return;
                            }
                        }

                        if (subKey == null)
                            NorveBex.Controls.Forms.Style.AppFaceNET.SkinWindowSet(this.Handle, AppFaceNET.SkinType.Verde);

                        // Borderless with no maximum, placed at the top-left of the primary
                        // working area, as wide as the working area and 254 pixels high.
                        this.FormBorderStyle = FormBorderStyle.None;
                        this.MaximumSize = Size.Empty;
                        Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                        Point l = this.Location;
                        l.X = workingArea.X;
                        l.Y = workingArea.Y;
                        this.Location = l;
                        this.Width = workingArea.Width;
                        this.Height = 254;
                        this.dockButton.Enabled = false;
                        this.sizableButton.Enabled = true;

                        this.teleprompterControl.FontSize = this.teleprompterControl.FontSize;
                        this.m_Mode = mode;
                        break;
                    }
                case TeleprompterMode.Sizable:
                    {
                        if (this.TeleprompterModeChanging != null)
                        {
                            TeleprompterModeChangingEventArgs e = new TeleprompterModeChangingEventArgs(this.m_Mode, mode);
                            this.TeleprompterModeChanging(this, e);

                            if (e.Cancel)
                            {
                                this.ResumeLayout();
                                this.m_highlighterForm?.ResumeLayout();
                                this.m_modeChanging = false;
                                return;
                            }
                            else
                            {
                                // NewSize wins when set. Otherwise the default is centered on X:
                                // for a working-area width of 1920 and a width of 680, x = 960 -
                                // 340 = 620, and Y stays 0.
                                if (e.NewSize != Size.Empty)
                                    currentSize = e.NewSize;
                                else
                                    currentSize = this.s_defaultSize;

                                if (!e.NewLocation.IsEmpty)
                                    currentLocation = e.NewLocation;
                                else
                                {
                                    // Calculate middle position to x-axes
                                    int x = (int)System.Math.Round(Screen.PrimaryScreen.WorkingArea.Width / 2d, 0);
                                    x -= (int)System.Math.Round(currentSize.Width / 2d, 0);
                                    currentLocation.X = x;
                                }
                            }
                        }

                        this.FormBorderStyle = FormBorderStyle.Sizable;
                        this.MaximumSize = Size.Empty;
                        this.Location = currentLocation;
                        // The handler is attached before Size is set, so the resize below already
                        // updates hiderPanel.
                        this.SizeChanged += new EventHandler(this.TeleprompterForm_SizeChanged);
                        this.Size = currentSize;
                        // Handles pending window messages, including those from the resize, before
                        // the controls are shown again; any other queued event handlers can also
                        // run here.
                        Application.DoEvents();

                        // This overrides whatever TeleprompterForm_SizeChanged computed during the
                        // resize.
                        this.hiderPanel.Visible = true;
                        this.seeEyeToEyeButton.Visible = true;
                        this.closeEyeToEyeButton.Visible = false;
                        this.dockButton.Enabled = true;
                        this.sizableButton.Enabled = false;

                        // Undoes the Verde skin, which Docked applies under the same registry
                        // condition.
                        if (this.m_Mode == TeleprompterMode.Docked && subKey == null)
                            NorveBex.Controls.Forms.Style.AppFaceNET.SkinWindowSet(this.Handle, AppFaceNET.SkinType.Azul);

                        this.teleprompterControl.FontSize = this.teleprompterControl.FontSize;
                        this.m_Mode = mode;
                        break;
                    }
            }

			this.ResumeLayout();
            this.m_highlighterForm?.ResumeLayout();
			this.m_modeChanging		= false;
			// Raised even when the new mode equals the old one.
			if (this.TeleprompterModeChanged != null)
				this.TeleprompterModeChanged(this, new TeleprompterModeChangedEventArgs(oldMode, this.m_Mode));
		}
		#endregion

		#region SPECIAL CONTROLS
		private void seeEyeToEyeButton_Click(object sender, EventArgs e)
		{
			this.SetTeleprompterMode(TeleprompterMode.EyeToEye);
		}

		private void closeEyeToEyeButton_Click(object sender, EventArgs e)
		{
			// Closing eye-to-eye leads back to Sizable mode.
			this.SetTeleprompterMode(TeleprompterMode.Sizable);
		}

		private void dockButton_Click(object sender, System.EventArgs e)
		{
			this.SetTeleprompterMode(TeleprompterMode.Docked);
		}

		private void sizableButton_Click(object sender, EventArgs e)
		{
			this.SetTeleprompterMode(TeleprompterMode.Sizable);
		}

		private void textMarkerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each change of the box flips the current value. Checks that the setter makes from
			// code do not reach here, because it detaches this handler first.
			this.DisplayHighlighter = !this.DisplayHighlighter;
		}

		private void foreColorLabel_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the swatch color; Cancel leaves both the control and the swatch
			// unchanged.
			this.colorDialog.Color	= this.foreColorLabel.BackColor;

			if (this.colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.ContentForeColor	= this.colorDialog.Color;
				this.foreColorLabel.BackColor	= this.colorDialog.Color;
			}
		}

		private void backColorLabel_Click(object sender, System.EventArgs e)
		{
			this.colorDialog.Color	= this.backColorLabel.BackColor;

			if (this.colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.ContentBackColor	= this.colorDialog.Color;
				this.backColorLabel.BackColor	= this.colorDialog.Color;
			}
		}

		/// <summary>
		/// Accepts Backspace, Enter and digits. For a digit, it removes the selected text, appends
		/// the key and rejects the key if the result is over 100. For example, text 95 with no
		/// selection and key 7 gives 957, which is rejected, while text 9 with key 5 gives 95,
		/// which is accepted.
		/// </summary>
		private void fontSizeTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// BackSpaceakzeptieren
			if (e.KeyChar == (char) 8)
				return;
			// Enteringads akzeptieren
			if (e.KeyChar == (char) System.Windows.Forms.Keys.Return)
				return;
			// Nichts zu machen bei nichtnummerischen Zeichen
			if (!char.IsNumber(e.KeyChar))
			{
				e.Handled	= true;
				return;
			}
			// Wert setzen
			string buffer		= this.fontSizeTextBox.Text;
			string selection	= buffer.Substring(this.fontSizeTextBox.SelectionStart,this.fontSizeTextBox.SelectionLength);

			// When text is selected, the typed digit will replace it, so the selection is left out
			// of the value to check.
			if (selection.Length > 0)
				buffer			= buffer.Replace(selection, string.Empty);

			int current		= int.Parse(buffer + e.KeyChar);

			if (current > 100)
			{
				e.Handled = true;
				buffer = 100.ToString();
				return;
			}
		}
		
		private void fontSizeTextBox_Validated(object sender, System.EventArgs e)
		{
			// An empty box is refilled with the current size; otherwise the value goes through the
			// FontSize setter, which writes the normalized text back.
			if (this.fontSizeTextBox.Text.Length == 0)
				this.fontSizeTextBox.Text	= this.FontSize.ToString();
			else
				this.FontSize				= byte.Parse(this.fontSizeTextBox.Text);
		}

		private void incrementFontSizePictureBox_Click(object sender, System.EventArgs e)
		{
			// Byte arithmetic through the FontSize setter, so the control, the overlay and the
			// text box all update.
			this.FontSize				+= 1;
		}

		private void decrementFontSizePictureBox_Click(object sender, System.EventArgs e)
		{
			// At 0 this picture box is disabled by the FontSize setter.
			this.FontSize	-= 1;
		}

		private void scrollSpeedTrackBar_Scroll(object sender, System.EventArgs e)
		{
			// The value is written straight to the control, skipping the ScrollSpeed setter, since
			// the track bar already holds it.
			sbyte speed				= (sbyte)this.scrollSpeedTrackBar.Value;
			this.teleprompterControl.ScrollSpeed = speed;
		}

		private void incrementScrollSpeedPictureBox_Click(object sender, System.EventArgs e)
		{
			// Checking against the track bar limits first keeps the ScrollSpeed setter from
			// assigning an out-of-range Value, which would throw.
			if (this.ScrollSpeed + 1 <= this.scrollSpeedTrackBar.Maximum)
				this.ScrollSpeed += 1;
		}

		private void decrementTextSpeedPictureBox_Click(object sender, System.EventArgs e)
		{
			// Same check against the lower limit of the track bar.
			if (this.ScrollSpeed - 1 >= this.scrollSpeedTrackBar.Minimum)
				this.ScrollSpeed -= 1;
		}
		#endregion

		#region KERNEL MESSAGES
		/// <summary>
		/// At the end of a move or resize loop, the control's font size is reassigned to itself,
		/// and then the message continues to the base handling.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Win_ExitSizeMove message handling
			if (m.Msg == WM_EXITSIZEMOVE)
				// Refresh highlighter
				this.teleprompterControl.FontSize = this.teleprompterControl.FontSize;

			base.WndProc (ref m);
		}
		#endregion
	}
}
