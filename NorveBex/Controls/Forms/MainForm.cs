/*
 * Hosts the application's main window: it wires menu and tab events, arranges seven tab pages, and
 * acts as the hub that the tab controls reach through IMainForm. Start-up runs in steps:
 * constructor, then InitSoap, InitDX, InitControls and RestoreUserData. Tab changes flow from
 * tabControl_SelectedIndexChanged into handleChangedTabIndex. That method refreshes the newly
 * selected tab's control and releases DirectX when the video or render tab is left. A background
 * drive-space controller reports through tmrDriveSpace_Tick into the status bar and can stop a
 * recording on low space. Closing is gated by m_exitCalled, which lets system shutdown and the
 * update path skip confirmations.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;

using DirectShowLib;
using Microsoft.Win32;

using ICSharpCode.SharpZipLib.Zip;

using solmerel.NET.Resources.Localizing;
using solmerel.NET.Security;
using solmerel.NET.Threading;
using solmerel.NET.Diagnostics.OSDiagnosticUtility;
using solmerel.NET.InteropServices.User32;
using solmerel.NET.Common.Components;

using NorveBex.Capture;
using NorveBex.Controls.Forms.Style;
using NorveBex.Controls.TabUserControls;
using NorveBex.Core.AppConfig;
using NorveBex.Core.AppConfig.UserLanguage;
using NorveBex.Core.Resources;
using NorveBex.Core;
using NorveBex.Core.Tools;
using NorveBex.Data.UserData;
using NorveBex.Data;
using NorveBex.Templates;
using NorveBex.Run;

namespace NorveBex.Controls.Forms
{
	[ResourcesOwner( typeof( MainForm_ ) )]
	[System.ComponentModel.DesignerCategory( "Code" )]
	public sealed class MainForm : MainForm_, IMainForm
	{

		#region private members

		/// <summary>
		/// Lock object used when the singleton form is created in GetInstance.
		/// </summary>
		private static object syncRoot = new object();
		/// <summary>
		/// Singleton instance; volatile so a form created on one thread is seen by readers on
		/// another.
		/// </summary>
		private static volatile MainForm mainForm;
		public DebugForm m_debugForm = null;
		private bool m_layoutCalled = false;
		/// <summary>
		/// Index of the tab handled last by handleChangedTabIndex, so that leaving the video tab
		/// (3) or render tab (4) can release DirectX; stored as a byte because there are only seven
		/// tabs.
		/// </summary>
		private byte m_previousTab = 0;
		/// <summary>
		/// Buffer that m_driveSpaceData.GetDataChunk fills by reference on each fine status tick.
		/// </summary>
		private DriveSpaceData.DataChunk m_dChunk;
		private DriveSpaceData m_driveSpaceData = null;
		private ControllerSingleSink m_driveSpaceController = null;
		private Thread_WorkingDirectories m_workingDirectoriesThread = null;
		/// <summary>
		/// Name of the numbered profile folder made by the last import; changeUserdataCVO uses it
		/// to pick the imported profile out of all profile folders.
		/// </summary>
		private string directoryID = string.Empty;
		/// <summary>
		/// Once true, Hauptfenster_Closing skips both the preview check and the confirmation
		/// dialogs; it is set by WM_QUERYENDSESSION, by the update path and by the closing handler
		/// itself.
		/// </summary>
		private bool m_exitCalled = false;
		/// <summary>
		/// True while DeOrActivateTabPages has locked the UI to one tab; handleChangedTabIndex does
		/// nothing while it is set.
		/// </summary>
		private bool appLocked = false;

		#endregion

		#region public members

		/// <summary>
		/// Returns the shared form and builds a new one when none exists yet or the previous
		/// instance has been disposed, so a disposed window is replaced rather than reused.
		/// </summary>
		public static MainForm GetInstance
		{
			get
			{
				if ( !InstanceExists )
				{
					lock ( syncRoot )
					{
						mainForm = new MainForm();
					}
				}
				return mainForm;
			}
		}
		public static bool InstanceExists
		{
			get
			{
				// A disposed form counts as absent, which makes GetInstance create a fresh one.
				return ( mainForm != null && !mainForm.IsDisposed );
			}
		}
		public bool UserDataAvailable
		{
			get
			{
				return UserProfileColl.Current != null;
			}
		}
		public IDebugWindow DebugWindowControl
		{
			get
			{
				return this.debugWindowControl;
			}
		}
		MainForm IMainForm.GetInstance
		{
			get
			{
				return this;
			}
		}
		string IMainForm.StatusBarText
		{
			set
			{
				this.sbpStatus.Text = value;
			}
		}
		UserProfile IMainForm.UserData
		{
			get
			{
				return UserProfileColl.Current;
			}
			set
			{
				UserProfileColl.Current = value;
			}
		}
		bool IMainForm.DetectDriveSpace
		{
			get
			{
				return ( this.m_driveSpaceController != null );
			}
			// Turning detection on lazily builds the data object, the working-directory thread for
			// the current profile's WorkingDir, and the controller, then registers
			// tmrDriveSpace_Tick as the listener. It starts the controller unless the last status
			// is already fine. Without a current profile nothing happens. Turning it off
			// terminates the controller and drops the thread reference.
			set
			{
				if ( value )
				{
					if ( UserProfileColl.Current != null )
					{
						if ( this.m_driveSpaceController == null )
						{
							this.m_driveSpaceData = new DriveSpaceData();
							this.m_workingDirectoriesThread = new Thread_WorkingDirectories( this.m_driveSpaceData, UserProfileColl.Current.WorkingDir );
							this.m_driveSpaceController = new ControllerSingleSink( this.m_workingDirectoriesThread );
							this.m_driveSpaceController.setListener( this, new StatusTickHandler( this.tmrDriveSpace_Tick ) );
						}
						// Starting is skipped when the thread already reports a fine status, so
						// setting true twice does not start it twice.
						if ( !( this.m_driveSpaceController.GetThread().basedata.LastStatus.State == StatusTickArgs.States.fine ) )
						{
							this.m_driveSpaceController.Start();
						}
					}
				}
				else
				{
					if ( this.m_driveSpaceController != null )
					{
						this.m_driveSpaceController.Terminate( 1000 * 4 );
					}
					this.m_workingDirectoriesThread = null;
				}
			}
		}
		[ System.CLSCompliant( false ) ]
		public DebugForm DebugForm
		{
			get
			{
				return this.m_debugForm;
			}
			set
			{
				this.m_debugForm = value;
			}
		}

		void IMainForm.RefreshDebugWindow()
		{
			// The refresh runs only while a debug window is open and not yet disposed.
			if ( this.DebugForm != null && !this.DebugForm.IsDisposed )
			{
				this.debugWindowControl.RefreshView();
			}
		}

		ToolTip IMainForm.toolTip
		{
			get
			{
				return this.toolTip;
			}
			set
			{
				this.toolTip = value;
			}
		}
		WorkingDirectories IMainForm.DriveSpace_WorkingDirectories
		{
			get
			{
				// Reads through the working-directory thread, so it needs DetectDriveSpace to have
				// been turned on first; otherwise the thread field is null.
				return this.m_workingDirectoriesThread.WorkingDirectories;
			}
			set
			{
				this.m_workingDirectoriesThread.WorkingDirectories = value;
			}
		}
		VideoControl IMainForm.VideoControl
		{
			get
			{
				return this.videoControl;
			}
		}

		RenderControl IMainForm.RenderControl
		{
			get
			{
				return this.renderControl;
			}
		}

		TemplateControl IMainForm.TemplateControl
		{
			get
			{
				return this.templateControl;
			}
		}
		UploadControl IMainForm.UploadControl
		{
			get
			{
				return this.uploadControl;
			}
		}

		bool IMainForm.IsSelectedTab( Control tabPage )
		{
			// The count check stops SelectedTab from being read while the control has no pages.
			return mainTabControl.TabPages.Count > 0 && mainTabControl.SelectedTab.Equals( tabPage );
		}
		MenuItem IMainForm.MenuVideoQuelle
		{
			get
			{
				return menuVideoQuelle;
			}
		}
		MenuItem IMainForm.MenuAudioQuelle
		{
			get
			{
				return menuAudioQuelle;
			}
		}
		MenuItem IMainForm.MenuVideoCodec
		{
			get
			{
				return this.menuVideoCodec;
			}
		}
		MenuItem IMainForm.MenuAudioCodec
		{
			get
			{
				return this.menuAudioCodec;
			}
		}
		MenuItem IMainForm.MenuPropertyPages
		{
			get
			{
				return this.propertyPagesMenuItem;
			}
		}
		MenuItem IMainForm.MenuRefreshDevices
		{
			get
			{
				return this.menuRefreshDevices;
			}
		}

		bool IMainForm.LayoutCalled
		{
			get
			{
				return this.m_layoutCalled;
			}
		}

		TabControl IMainForm.MainTabControl
		{
			get
			{
				return this.mainTabControl;
			}
		}
		bool IMainForm.TopMost
		{
			set
			{
				TopMost = value;
			}
		}

		#endregion

		#region constructor

		/// <summary>
		/// Handlers are attached before the tab pages are rebuilt, so Clear and the Adds below can
		/// already raise SelectedIndexChanged. Those early calls return in handleChangedTabIndex,
		/// because no profile is current and layout has not yet run.
		/// </summary>
		public MainForm()
		{
			this.menuBeenden.Click += new EventHandler( this.menuBeenden_Click );
			this.menuRefreshDevices.Click += new EventHandler( this.menuRefreshDevices_Click );
			this.menuAudioPref.Click += new EventHandler( this.menuAudioPref_Click );

			this.refreshDesignsMenuItem.Click += new EventHandler( this.refreshDesignsMenuItem_Click );

			this.menuOnlineGuide.Click += new EventHandler( this.menuOnlineGuide_Click );
			this.menuOnlineHelp.Click += new EventHandler( this.menuOnlineHelp_Click );
			this.productActivationMenuItem.Click += new EventHandler( productActivationMenuItem_Click );
			this.menuBuyCam.Click += new EventHandler( this.menuBuyCam_Click );
			this.redeemVoucherMenuItem.Click += new EventHandler( this.redeemVoucherMenuItem_Click );
			this.menuReportError.Click += new EventHandler( this.menuReportError_Click );
			this.menuFeedBack.Click += new EventHandler( this.menuFeedBack_Click );
			this.checkForUpdatesMenuItem.Click += new EventHandler( this.checkForUpdatesMenuItem_Click );
			this.registrationDataMenuItem.Click += new EventHandler( this.registrationDataMenuItem_Click );
			this.menuUeber.Click += new EventHandler( this.menuUeber_Click );
			this.menuDebugWindow.Click += new EventHandler( this.menuDebugWindow_Click );
			this.menuTopMost.Click += new EventHandler( this.menuTopMost_Click );
			this.enableAppFaceMenuItem.Click += new EventHandler( this.enableAppFaceMenuItem_Click );

			this.mainTabControl.SelectedIndexChanged += new EventHandler( this.tabControl_SelectedIndexChanged );

			this.m_audioPreferences.Exited += new EventHandler( this.AudioPreferences_Exited );

			this.Closing += new CancelEventHandler( this.Hauptfenster_Closing );
			this.Load += new System.EventHandler( this.MainForm_Load );
			this.Layout += new LayoutEventHandler( this.Hauptfenster_Layout );

			// Cached delegate so that ShowActivationForm can queue handleChangedTabIndex with
			// BeginInvoke.
			this.m_tabControlDgate = new TabControlDelegate( this.handleChangedTabIndex );

			// The page order set here fixes the indices used in handleChangedTabIndex and
			// elsewhere: 0 login, 1 profile, 2 Gliederung, 3 video, 4 render, 5 layout, 6 upload.
			this.mainTabControl.TabPages.Clear();
			this.mainTabControl.TabPages.Add( this.tabLogin );
			this.mainTabControl.TabPages.Add( this.tabProfil );
			this.mainTabControl.TabPages.Add( this.tabGliederung );
			this.mainTabControl.TabPages.Add( this.tabVideo );
			this.mainTabControl.TabPages.Add( this.tabRender );
			this.mainTabControl.TabPages.Add( this.layoutTab );
			this.mainTabControl.TabPages.Add( this.tabUpload );
			this.Text = Text + " " + Application.ProductVersion.Substring( 0, 3 );
			//templatedesigns
			this.designsMenuItem.MenuItems.Add( EncodingsMenuItem.GetInstance );

			// Registers RunStopButton with its public instance properties TextRun and TextStop as
			// a special target in Config. The next lines add several control types to Config's
			// exclude list.
			Config.SepecialTargets.Add( new Target( typeof( RunStopButton ), new PropertyInfo[] { new PropertyInfo( "TextRun", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public ), new PropertyInfo( "TextStop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public ) }, true ) );
			Config.ExcludeList.Add( typeof( NorveBexComboBox ) );
			Config.ExcludeList.Add( typeof( TabUserControls.ScriptControl.VideoSectionLabel ) );
			Config.ExcludeList.Add( typeof( solmerel.NET.Components.TextBoxExtended ) );
			Config.ExcludeList.Add( typeof( solmerel.NET.Components.NumberSelector.Number ) );

		}

		#endregion

		#region protected methods

		protected override void Dispose( bool disposing )
		{
			// The drive-space controller is terminated before the base disposal, so its thread
			// stops while the form still exists.
			if ( disposing && this.m_driveSpaceController != null ) this.m_driveSpaceController.Terminate( 1000 * 4 );
			base.Dispose( disposing );
		}



		#endregion

		#region public methods

		/// <summary>
		/// Compares the UniqueID value under the application's HKCU key with the freshly generated
		/// UID and writes the new one when they differ. When the key itself cannot be opened,
		/// nothing is written.
		/// </summary>
		public void InitSoap()
		{
			// Touching GetInstance makes sure the SOAP provider singleton exists before the UID is
			// worked out.
			SOAPProvider init = SOAPProvider.GetInstance;

			string newUID = UIDGenerator.UID;
			bool writable = false;

			RegistryKey readKey = Registry.CurrentUser.OpenSubKey( @"SOFTWARE\NorveBex, Inc.\NorveBex\", false );

			if ( readKey != null )
			{
				string[] keys = readKey.GetValueNames();

				// writable is set again for every value name, so after the loop it reflects only
				// the last name enumerated. A key with no values leaves it false, and then the UID
				// is written below.
				foreach ( string key in keys )
				{
					if ( key == "UniqueID" )
					{
						string value = readKey.GetValue( key ).ToString();

						if ( value != newUID )
						{
							RegistryKey writeKey = Registry.CurrentUser.OpenSubKey( @"SOFTWARE\NorveBex, Inc.\NorveBex\", true );
							if ( writeKey != null ) writeKey.SetValue( "UniqueID", newUID );
						}
						writable = true;
					}
					else writable = false;
				}
				if ( !writable )
				{
					RegistryKey writeKey = Registry.CurrentUser.OpenSubKey( @"SOFTWARE\NorveBex, Inc.\NorveBex\", true );
					if ( writeKey != null ) writeKey.SetValue( "UniqueID", newUID );
				}
			}
		}
		public void InitDX()
		{
			this.videoControl.InitDX();
		}

		/// <summary>
		/// Cross-links the tab controls with this form and with each other. It then builds the
		/// language and profile menus and disables every tab except login until a profile is
		/// active.
		/// </summary>
		public void InitControls()
		{
			this.loginControl.SetMainForm = this;
			this.loginControl.SetScriptTab = this.scriptControl;
			this.loginControl.VideoTab = this.videoControl;

			this.scriptControl.SetMainForm = this;
			this.scriptControl.VideoTab = this.videoControl;

			this.videoControl.SetMainForm = this;
			this.videoControl.SetScriptTab = this.scriptControl;

			this.renderControl.SetMainForm = this;
			this.renderControl.SetScriptTab = this.scriptControl;
			this.renderControl.VideoTab = this.videoControl;

			this.uploadControl.SetMainForm = this;

			this.menuUIlang_Fill();
			this.menuProfile_Fill();
			this.ActivateTabPages( false );
			this.scriptControl.ActivateAppPartPanel( false );
		}
		/// <summary>
		/// Loads every profile folder under ProfilesPath that holds a UserData.cvo. It then
		/// refreshes the device menus, the media sources, DirectX error display and personal data,
		/// and extracts the default templates.
		/// </summary>
		public void RestoreUserData()
		{
			// Loads all available profiles from disk
			object o;
			foreach ( DirectoryInfo dir in new DirectoryInfo( UserProfileColl.ProfilesPath ).GetDirectories() )
			{
				if ( File.Exists( dir.FullName + "\\UserData.cvo" ) )
				{
					bool success = Serializer.DeSerialize( dir.FullName + "\\UserData.cvo", out o, false );
					// A failed first read is retried with the flag set to true; folders that fail
					// both reads are skipped silently.
					if(!success)
					{
						success = Serializer.DeSerialize( dir.FullName + "\\UserData.cvo", out o, true );
					}

					if ( success )
					{
						UserProfileColl.GetInstance.Add( (UserProfile)o );
						UserProfileColl.Current.SetWorkingDirs();
						UserProfileColl.Current.CheckFileAvailability();
						// Current is cleared after each profile is set up, so loading leaves no
						// profile selected.
						UserProfileColl.Current = null;
						o = null;
					}
				}
			}

			if ( UserProfileColl.Current != null && UserProfileColl.Current.AppCollection.Files.Count > 0 )
			{
				UserProfileColl.Current.AppCollection.CheckOrder();
			}

			this.videoControl.UpdateMenu();
			this.SetVideoAndAudio();
			this.videoControl.HandleDirectXError();
			this.loginControl.DisplayPersonalData();
			Template.ExtractDefaultTemplates();
		}

		#endregion

		#region private events

		/// <summary>
		/// Runs its body only on the first layout pass. It hands the splash screen to this form as
		/// owner before closing it, then brings the main window forward. The flag it sets also
		/// unblocks handleChangedTabIndex.
		/// </summary>
		private void Hauptfenster_Layout( object sender, LayoutEventArgs e )
		{
			if ( !this.m_layoutCalled )
			{
				this.m_layoutCalled = true;
				if ( SplashScreen.SplashScreen.SplashForm != null ) SplashScreen.SplashScreen.SplashForm.Owner = this;
				SplashScreen.SplashScreen.CloseForm();

				this.BringToFront();
			}
		}

		private void MainForm_Load( object sender, EventArgs e )
		{
			string SubKey = "Software";
			//vorbereitet für die Versionumschaltung einer 64-Bit-Maschine
			string x64key = @"Wow6432Node"; //Wow6432Node
			Microsoft.Win32.RegistryKey localmachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( SubKey ); //if X64 OS, use localmachine.OpenSubKey(x64key);
			Microsoft.Win32.RegistryKey wow6432NodeKey = localmachine.OpenSubKey( x64key ); // if x86, this subkey does not exist
			// Applies the skin to the form's controls on load; older Windows versions (98 and ME)
			// also get the window-level skin call.
			AppFaceHelper.SkinControls( this );

			OSInfo osInfo = new OSInfo();
			if ( osInfo.IsWin98 || osInfo.IsWinME )
				AppFaceNET.SkinWindowSet( this.Handle, AppFaceNET.SkinType.MainToolBox );

			InstanceHandler.SetForegroundWindow( this.Handle );
		}

		protected override void WndProc( ref Message m )
		{
			// A session end marks the exit as called, so the Closing handler closes without asking
			// the user.
			if ( m.Msg == 0x0011 ) // WM_QUERYENDSESSION
			{
				this.m_exitCalled = true;
			}
			if ( m.Msg == 0x0232 ) // WM_EXITSIZEMOVE
			{
				// Raises ExitSizeMove before the base window procedure handles the message.
				this.OnExitSizeMove();
			}
			base.WndProc( ref m );
		}

		public event EventHandler ExitSizeMove;

		private void OnExitSizeMove()
		{
			if ( this.ExitSizeMove != null )
			{
				this.ExitSizeMove( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Decides whether the window may close and, if so, stops capture. Without m_exitCalled: an
		/// active preview blocks closing silently. Unuploaded data can send the user to the upload
		/// tab instead, and a final confirmation may cancel. After that, recording or preview is
		/// stopped and an idle capture is reinitialised.
		/// </summary>
		private void Hauptfenster_Closing( object sender, CancelEventArgs e )
		{
			DirectXCapture dxcapture = DirectXCapture.GetInstance;

			// While previewing, a user close is cancelled without any message; only a shutdown or
			// a close after m_exitCalled gets past this.
			if ( !this.m_exitCalled && dxcapture.CurrentStatus == DirectXCapture.MediaStatus.previewing )
			{
				e.Cancel = true;
				return;
			}

			if ( !this.m_exitCalled )
			{
				this.scriptControl.HandleEditedContend();
				// The upload prompt appears only when a profile is loaded, the SOAP service is
				// ready, something is still not uploaded, and the upload tab is not already
				// showing.
				if ( UserProfileColl.Current != null && SOAPProvider.GetInstance.SOAPready && UserProfileColl.Current.AnyNotUploadet && !mainTabControl.SelectedTab.Equals( tabUpload ) )
				{
					if ( ErrorMessages.Show_ExitSynchronizeConfirm() == DialogResult.Yes )
					{
						e.Cancel = true;
						mainTabControl.SelectedTab = tabUpload;
						return;
					}
				}
			}
			if ( !this.m_exitCalled && ErrorMessages.Show_ExitConfirm() == DialogResult.No )
			{
				e.Cancel = true;
				return;
			}
			// Mono validates every child before closing (Windows only the focused one), so an empty part title would keep the window open.
			e.Cancel = false;
			// Set before capture is stopped, so any later Closing call during shutdown goes
			// straight through.
			this.m_exitCalled = true;

			if ( dxcapture.CurrentStatus == DirectXCapture.MediaStatus.recording ||
					 dxcapture.CurrentStatus == DirectXCapture.MediaStatus.previewing )
			{
				this.videoControl.StopRecording();
			}
			// In the init state the capture is stopped if DirectX is ready and then initialised
			// again before the window closes.
			if ( dxcapture.CurrentStatus == DirectXCapture.MediaStatus.init )
			{
				if ( dxcapture.DXReady ) dxcapture.Stop();
				dxcapture.InitializeCapture();
			}
			this.m_audioPreferences.Close();
		}

		#endregion

		#region private methodes

		/// <summary>
		/// Builds one menu entry per language for i = 1 and 2, from the resource keys "Language.01"
		/// and "Language.02". An entry is checked when the current UI culture name starts with the
		/// name of the Language value i.
		/// </summary>
		private void menuUIlang_Fill()
		{
			this.menuUIlang.MenuItems.Clear();
			for ( byte i = 1 ; i < 3 ; i++ )
			{
				this.menuUIlang.MenuItems.Add( new MenuItem( LanguageResources.GetString( string.Format( "Language.{0:D2}", i ) ), this.menuUIlang_Click ) );
			}
			for ( byte i = 1 ; i < 3 ; i++ )
			{
				this.menuUIlang.MenuItems[ i - 1 ].Checked = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith( ( (Language)i ).ToString() );
			}
		}

		/// <summary>
		/// Finds the language whose resource text matches the clicked item's text, switches
		/// culture, relabels controls and message boxes, and stores the choice in the config
		/// section. The profile menu is rebuilt afterwards, because its labels are localized.
		/// </summary>
		private void menuUIlang_Click( object sender, System.EventArgs e )
		{
			for ( byte i = 1 ; i < 3 ; i++ )
			{
				if ( LanguageResources.GetString( string.Format( "Language.{0:D2}", i ) ) == ( (MenuItem)sender ).Text )
				{
					// Layout is suspended so that relabelling every control does not relayout
					// after each change.
					this.SuspendLayout();
					ResourcesManager.SetCurrentCulture( ( (Language)i ).ToString() );
					this.SetControlsText();
					MessageBoxExManager.LoadResources();
					AppConfigSection.SetValue( "value", ( (Language)i ).ToString() );
					this.ResumeLayout();
					break;
				}
			}
			this.menuProfile_Fill();
		}
		private void menuProfile_Fill()
		{
			this.menuProfile.MenuItems.Clear();
			this.menuProfile.MenuItems.Add( new MenuItem( LanguageResources.GetString( "menuPM_Export" ), this.menuProfileExport_Click ) );
			this.menuProfile.MenuItems.Add( new MenuItem( LanguageResources.GetString( "menuPM_Import" ), this.menuProfileImport_Click ) );
		}

		/// <summary>
		/// Zips every file in the current profile's folder under ApplicationData into the chosen
		/// archive, with paths relative to that folder. Without a current profile it only warns.
		/// Any exception shows a single failure message.
		/// </summary>
		private void menuProfileExport_Click( object sender, System.EventArgs e )
		{
			if ( UserProfileColl.Current == null )
			{
				MessageBox.Show( LanguageResources.GetString( "first_load_profile_before_export" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
			try
			{
				SFD_Profile_Export.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Desktop );
				SFD_Profile_Export.FileName = string.Empty;
				SFD_Profile_Export.Filter = "Zip-Dateien (*.zip) | *.zip";
				DialogResult saveResult = SFD_Profile_Export.ShowDialog();
				if ( saveResult == DialogResult.OK )
				{
					string filename = SFD_Profile_Export.FileName;
					string zipPath = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + System.IO.Path.DirectorySeparatorChar + @"NorveBex" + System.IO.Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString();

					// The working directory is moved to the profile folder, because the entries
					// added below are relative paths resolved against it.
					Directory.SetCurrentDirectory( zipPath );

					string[] filenames = Directory.GetFiles( zipPath, "*.*", SearchOption.AllDirectories );
					ZipFile zip = ZipFile.Create( filename );
					zip.BeginUpdate();
					foreach ( string currentfilename in filenames )
					{
						int length = zipPath.Length;
						// Cuts the folder prefix plus its separator, e.g. zipPath "D:\p" and file
						// "D:\p\a\b.txt" give "a\b.txt".
						string newFile = currentfilename.Remove( 0, length + 1 );

						zip.Add( newFile );
					}
					zip.CommitUpdate();
					zip.Close();
					MessageBox.Show( LanguageResources.GetString( "profile_export_succeeded" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Information );
				}
			}
			catch
			{
				MessageBox.Show( LanguageResources.GetString( "profile_export_failure" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
		}
		/// <summary>
		/// Creates the first free numbered folder under the ApplicationData folder and runs an
		/// external unzip.exe into it. Results are handled in unzipFile_Exited once the process
		/// ends. If the base folder does not exist, nothing is extracted.
		/// </summary>
		private void menuProfileImport_Click( object sender, System.EventArgs e )
		{
			try
			{
				OFD_Profile_Import.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Desktop );
				OFD_Profile_Import.FileName = string.Empty;
				OFD_Profile_Import.Multiselect = false;
				OFD_Profile_Import.Filter = "Zip-Dateien (*.zip) | *.zip";
				DialogResult openResult = OFD_Profile_Import.ShowDialog();
				if ( openResult == DialogResult.OK )
				{
					// Quotes are stripped because the path is wrapped in quotes again when the
					// arguments are built.
					string inputFile = OFD_Profile_Import.FileName.Replace( "\"", string.Empty );
					string orgPath = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + Path.DirectorySeparatorChar + @"NorveBex";
					bool finished = false;
					string destPath = string.Empty;

					if ( Directory.Exists( orgPath ) )
					{
						do
						{
							// Tries 0, 1, 2 … and stops at the first number without a folder. That
							// folder is created and becomes both destPath and directoryID; e.g.
							// with folders 0 and 1 present, folder 2 is used.
							for ( int i = 0 ; i < i + 1 ; i++ )
							{
								if ( finished ) break;
								if ( !Directory.Exists( orgPath + Path.DirectorySeparatorChar + i.ToString() ) )
								{
									Directory.CreateDirectory( orgPath + Path.DirectorySeparatorChar + i.ToString() );
									finished = true;
									destPath = orgPath + Path.DirectorySeparatorChar + i.ToString();
									directoryID = i.ToString();
								}
							}
						}
						while ( !finished );

						System.Diagnostics.Process process = new System.Diagnostics.Process();
						process.StartInfo.FileName = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + Path.DirectorySeparatorChar + "rw" +
							Path.DirectorySeparatorChar + "unzip" + Path.DirectorySeparatorChar + "unzip.exe";
						// -o overwrites without prompting, -q keeps output quiet, and -d gives the
						// target folder; both paths are quoted so spaces survive.
						process.StartInfo.Arguments = @" -o -q """ + inputFile + @""" -d """ + destPath + @"""";
						process.StartInfo.CreateNoWindow = true;
						process.EnableRaisingEvents = true;
						// SynchronizingObject marshals the Exited event onto the UI thread, so the
						// handler can show message boxes and touch controls.
						process.SynchronizingObject = this;
						process.Exited += new System.EventHandler( unzipFile_Exited );
						process.Start();
					}
				}
			}
			catch
			{
				MessageBox.Show( LanguageResources.GetString( "profile_import_failure" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

		}
		/// <summary>
		/// A non-zero unzip exit code shows the failure message and skips registering the profile.
		/// </summary>
		private void unzipFile_Exited( object sender, System.EventArgs e )
		{
			if ( ( (System.Diagnostics.Process)sender ).ExitCode != 0 )
			{
				MessageBox.Show( LanguageResources.GetString( "profile_import_failure" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			MessageBox.Show( LanguageResources.GetString( "profile_import_succeeded" ), "NorveBex", MessageBoxButtons.OK, MessageBoxIcon.Information );

			changeUserdataCVO();
		}

		/// <summary>
		/// Scans all profile folders again and adds only the one whose folder name equals
		/// directoryID. Its ID is set to that number and saved. Convert.ToByte throws for folder
		/// numbers above 255.
		/// </summary>
		private void changeUserdataCVO()
		{
			// Loads all available profiles from disk
			object o;
			foreach ( DirectoryInfo dir in new DirectoryInfo( UserProfileColl.ProfilesPath ).GetDirectories() )
			{
				if ( File.Exists( dir.FullName + "\\UserData.cvo" ) )
				{
					bool success = Serializer.DeSerialize( dir.FullName + "\\UserData.cvo", out o, false );

					if ( success && dir.Name == directoryID )
					{
						UserProfileColl.GetInstance.Add( (UserProfile)o );
						UserProfileColl.Current.Info.ID = Convert.ToByte(directoryID);
						UserProfileColl.Current.Save();
					}
				}
			}
		}
		/// <summary>
		/// Re-applies localized text to the form and to an open teleprompter, rebuilds the language
		/// menu, and then refreshes only the tab now selected, because those views hold text that
		/// Localizer does not reach.
		/// </summary>
		private void SetControlsText()
		{
			Localizer.SetControlsText( this );
			if ( this.videoControl.TeleprompterForm != null )
			{
				Localizer.SetControlsText( this.videoControl.TeleprompterForm );
			}

			this.menuUIlang_Fill();

			if ( this.mainTabControl.SelectedTab.Equals( tabProfil ) )
			{
				profileControl.DisplayPersonalData();
			}
			if ( this.mainTabControl.SelectedTab.Equals( tabVideo ) )
			{
				this.videoControl.ShowAppPart( false );
				this.videoControl.PrepareToRecord();
			}
			this.videoControl.UpdateMenu();

			if ( this.mainTabControl.SelectedTab.Equals( tabRender ) )
			{
				this.renderControl.UpdateRenderedView();
			}
			if ( this.mainTabControl.SelectedTab.Equals( layoutTab ) )
			{
				this.templateControl.DisplayPersonalData();
			}
			if ( this.mainTabControl.SelectedTab.Equals( tabUpload ) )
			{
				this.uploadControl.PrintUploadStartValues();
				this.uploadControl.DisplayPersonalData();
			}
		}

		/// <summary>
		/// Shows the update dialog for a non-null Url and returns true when the caller should close
		/// the app. updateCheck asks first and returns the user's choice. updateOk always opens the
		/// link and returns true. Any other answer returns false.
		/// </summary>
		public bool DisplayUpdateMessage( UpdateAnswer updateAnswer )
		{
			if ( updateAnswer.Url != null )
			{
				string[] displayText = null;
				DialogResult r;
				switch ( updateAnswer.UpdateAnswers )
				{
					case UpdateAnswers.updateCheck:
						SplashScreen.SplashScreen.CloseForm();
						// The resource string holds message and caption separated by '|'; the ¶
						// characters in the message become line breaks.
						displayText = LanguageResources.GetString( "Update.01" ).Split( '|' );
						r = ErrorMessages.Show_MsgBoxInformationConfirm( displayText[ 0 ].Replace( "¶", Environment.NewLine ), displayText[ 1 ] );
						if ( r == DialogResult.Yes )
						{
							OnlineServiceProvider.CallLink( SOAPProvider.GetInstance.BufferArray[ 1 ] );
							return true;
						}
						else
						{
							return false;
						}

					case UpdateAnswers.updateOk:
						SplashScreen.SplashScreen.CloseForm();
						displayText = LanguageResources.GetString( "Update.02" ).Split( '|' );
						ErrorMessages.Show_MsgBoxInfoHint( displayText[ 0 ].Replace( "¶", Environment.NewLine ), displayText[ 1 ] );
						OnlineServiceProvider.CallLink( SOAPProvider.GetInstance.BufferArray[ 1 ] );

						return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Runs only when the connection check succeeds. An accepted update marks the exit as
		/// called, saves edited script content, and closes without confirmation. An empty response
		/// (none) shows the Connect.05 hint instead.
		/// </summary>
		private void checkForUpdatesMenuItem_Click( object sender, System.EventArgs e )
		{
			if ( SOAPProvider.GetInstance.CheckConnection( "www.elviro.example", true ) )
			{
				UpdateAnswer updateAnswer = SOAPProvider.GetInstance.GetProgUpdate();
				if ( this.DisplayUpdateMessage( updateAnswer ) )
				{
					this.m_exitCalled = true;
					this.scriptControl.HandleEditedContend();
					this.Close();
				}
				else if ( updateAnswer.UpdateAnswers == UpdateAnswers.none ) // SOAP Response empty
				{
					string[] displayText = LanguageResources.GetString( "Connect.05" ).Split( '|' );
					ErrorMessages.Show_MsgBoxInfoHint( displayText[ 0 ], displayText[ 1 ] );
				}
			}
		}

		private void menuBeenden_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		/// <summary>
		/// If DirectX is not ready, any existing capture instance is disposed and DirectX is
		/// initialised again; otherwise only the device list is refreshed. Once ready, the sources
		/// are re-applied, and when the video tab is showing its selected event is raised again.
		/// </summary>
		private void menuRefreshDevices_Click( object sender, System.EventArgs e )
		{
			if ( !DirectXCapture.GetInstance.DXReady )
			{
				if ( DirectXCapture.InstanceExists ) DirectXCapture.GetInstance.Dispose();
				this.videoControl.InitDX();
				if ( DirectXCapture.GetInstance.DXReady )
					this.videoControl.UpdateMenu();
			}
			else
			{
				this.videoControl.RefreshDevices();
			}
			if ( DirectXCapture.GetInstance.DXReady )
			{
				// While m_layoutCalled is false, handleChangedTabIndex returns at once, so
				// applying devices here cannot trigger tab handling; the flag is restored right
				// after.
				this.m_layoutCalled = false;
				this.SetVideoAndAudio();
				this.m_layoutCalled = true;
				if ( this.mainTabControl.SelectedIndex == 3 ) this.videoControl.RaiseTabSelectedEvent();
			}
		}

		/// <summary>
		/// Starts the audio preferences process on XP or Vista when it is not running; other
		/// systems get the DeviceMassage.10 hint built from three '|' parts. If HasExited throws,
		/// as it does for a process never started, the catch starts it directly.
		/// </summary>
		private void menuAudioPref_Click( object sender, System.EventArgs e )
		{
			try
			{
				OSInfo osinf = new OSInfo();
				if ( osinf.IsWinXP || osinf.IsWinVista )
				{
					if ( this.m_audioPreferences.HasExited )
					{
						this.m_audioPreferences.Start();
					}
				}
				else
				{
					string[] displayText = LanguageResources.GetString( "DeviceMassage.10" ).Split( '|' );
					ErrorMessages.Show_MsgBoxInfoHint( displayText[ 0 ] + System.Environment.NewLine + displayText[ 1 ], displayText[ 2 ] );
				}
			}
			catch
			{
				OSInfo osinf = new OSInfo();
				if ( osinf.IsWinXP || osinf.IsWinVista )
				{
					this.m_audioPreferences.Start();
				}
			}
		}
		/// <summary>
		/// Brings the running instance forward again once the audio preferences process ends.
		/// </summary>
		private void AudioPreferences_Exited( object sender, System.EventArgs e )
		{
			InstanceHandler.HandleRunningInstance( InstanceHandler.RunningInstance( false ) );
		}

		private void refreshDesignsMenuItem_Click( object sender, System.EventArgs e )
		{
			this.templateControl.DisplayPersonalData();
		}

		/// <summary>
		/// Shows the registration dialog modally. If the program is activated afterwards,
		/// handleChangedTabIndex is queued with BeginInvoke, so the current tab refreshes after
		/// this call returns. Exceptions are shown and the initial None result is returned.
		/// </summary>
		public DialogResult ShowActivationForm()
		{
			DialogResult r = DialogResult.None;
			try
			{
				using ( RegisterForm activationForm = new RegisterForm() )
				{
					r = activationForm.ShowDialog( this );
				}
				if ( ProgramActivator.IsActivated )
				{
					this.BeginInvoke( this.m_tabControlDgate );
				}
				return r;
			}
			catch ( System.Exception ex )
			{
				ErrorMessages.Show_Exception( ex, false );
			}
			return r;
		}

		/// <summary>
		/// True whenever the program has not been activated.
		/// </summary>
		public static bool DemoMode
		{
			get
			{
				return !ProgramActivator.IsActivated;
			}
		}

		private void registrationDataMenuItem_Click( object sender, System.EventArgs e )
		{
			ShowActivationForm();
		}
		private void menuOnlineGuide_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "onlineguide" );
		}
		private void menuOnlineHelp_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "onlinefaq" );
		}
		private void productActivationMenuItem_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "productactivation" );
		}
		private void menuBuyCam_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "buyacam" );
		}
		private void redeemVoucherMenuItem_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "redeemvoucher" );
		}
		private void menuReportError_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "reportanerror" );
		}
		private void menuFeedBack_Click( object sender, System.EventArgs e )
		{
			OnlineServiceProvider.CallOnlineService( "feedback" );
		}
		private void menuUeber_Click( object sender, System.EventArgs e )
		{
			try
			{
				using ( AboutForm aboutForm = new AboutForm() )
				{
					aboutForm.ShowDialog( this );
				}
			}
			catch ( System.Exception ex )
			{
				ErrorMessages.Show_UnusualException( ex );
				XMLExecuter.WriteErrorLog( ex.GetType().ToString(), ex.Message, ex.ToString() );
			}
		}
		/// <summary>
		/// Opens a new debug window only when none is open or the old one was disposed; it also
		/// becomes debugWindowControl and is filled at once when the current profile has app files.
		/// </summary>
		private void menuDebugWindow_Click( object sender, System.EventArgs e )
		{
			if ( this.m_debugForm == null || this.m_debugForm.IsDisposed )
			{
				this.m_debugForm = new DebugForm();
				this.m_debugForm.Show();
				this.debugWindowControl = this.m_debugForm;
				if ( UserProfileColl.Current != null && UserProfileColl.Current.AppCollection.Files.Count > 0 )
				{
					this.debugWindowControl.RefreshView();
				}
			}
		}
		private void menuTopMost_Click( object sender, System.EventArgs e )
		{
			// Flips the check mark and applies the new state to TopMost in one assignment.
			TopMost = menuTopMost.Checked = !menuTopMost.Checked;
		}

		/// <summary>
		/// The check mark tracks whether the skin is active: checked removes it, unchecked loads
		/// style.urf from the startup folder and reskins the controls. The check is flipped
		/// afterwards.
		/// </summary>
		private void enableAppFaceMenuItem_Click( object sender, System.EventArgs e )
		{
			string SubKey = "Software";
			//vorbereitet für die Versionumschaltung einer 64-Bit-Maschine
			string x64key = @"Wow6432Node"; //Wow6432Node
			Microsoft.Win32.RegistryKey localmachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( SubKey ); //if X64 OS, use localmachine.OpenSubKey(x64key);
			Microsoft.Win32.RegistryKey wow6432NodeKey = localmachine.OpenSubKey( x64key ); // if x86, this subkey does not exist

			if ( this.enableAppFaceMenuItem.Checked )
			{
				AppFaceNET.RemoveCurrentSkin();
			}
			else
			{
				AppFaceNET.LoadSkinFromFile( Application.StartupPath + @"\style.urf", true );
				AppFaceHelper.SkinControls( this );
			}
			this.enableAppFaceMenuItem.Checked = !this.enableAppFaceMenuItem.Checked;
		}

		/// <summary>
		/// With more than one entry in both source menus, video and audio devices are applied. With
		/// exactly one video entry and more than one audio entry, only audio is applied. Any other
		/// case disables the play controls.
		/// </summary>
		public void SetVideoAndAudio()
		{
			if ( ( this.menuVideoQuelle.MenuItems.Count > 1 ) && ( this.menuAudioQuelle.MenuItems.Count > 1 ) )
			{
				#region applying media sources

				this.videoControl.GetNewVideoDevice( MediaDevices.VideoDevice );
				this.videoControl.GetNewAudioDevice( MediaDevices.AudioDevice );
				
				#endregion
			}
			else if ( ( this.menuVideoQuelle.MenuItems.Count == 1 ) && ( this.menuAudioQuelle.MenuItems.Count > 1 ) )
			{
				this.videoControl.GetNewAudioDevice( MediaDevices.AudioDevice );
			}
			else
			{
				this.videoControl.DeactivatePlayControls();
			}
		}

		/// <summary>
		/// Enables or disables all tabs except login together; enabling also switches to the
		/// profile tab (index 1).
		/// </summary>
		public void ActivateTabPages( bool Activation )
		{
			this.tabProfil.Enabled = this.tabVideo.Enabled = this.tabUpload.Enabled = this.tabRender.Enabled = this.layoutTab.Enabled = this.tabGliederung.Enabled = Activation;
			if ( Activation ) this.mainTabControl.SelectedIndex = 1;
		}

		/// <summary>
		/// Locks or unlocks the UI around one tab page: every other page and every menu item,
		/// nested ones included, takes the activation state. Setting appLocked also stops
		/// handleChangedTabIndex while locked. On unlock, the given page becomes the selected tab.
		/// </summary>
		public void DeOrActivateTabPages( bool activation, Control ActiveTabPage )
		{
			this.SuspendLayout();
			foreach ( Control ctrl in this.mainTabControl.Controls )
			{
				if ( !ctrl.Equals( ActiveTabPage ) )
				{
					ctrl.Enabled = activation;
				}
			}
			this.enableMenuItems( activation, this.mainHauptMenu );
			if ( activation )
			{
				this.mainTabControl.SelectedTab = (TabPage)ActiveTabPage;
			}
			this.appLocked = !activation;
			this.ResumeLayout();
		}
		private void enableMenuItems( bool activation, Menu menu )
		{
			foreach ( MenuItem mi in menu.MenuItems )
			{
				mi.Enabled = activation;
				if ( mi.MenuItems.Count > 0 )
				{
					this.enableMenuItems( activation, mi );
				}
			}
		}

		/// <summary>
		/// Lets other code run the tab-change handling without a real selection change; sender is
		/// null.
		/// </summary>
		public void RaiseTabControlSelectedIndexChangedEvent()
		{
			this.tabControl_SelectedIndexChanged( null, EventArgs.Empty );
		}

		private void tabControl_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( !this.DesignMode )
			{
				// Edited script content is handled and pending messages processed before the new
				// tab is refreshed.
				this.scriptControl.HandleEditedContend();
				Application.DoEvents();
				this.handleChangedTabIndex();
			}
		}

		private TabControlDelegate m_tabControlDgate = null;

		private delegate void TabControlDelegate();
		/// <summary>
		/// Returns early when no profile is current, before the first layout, or while the UI is
		/// locked. Otherwise it refreshes the newly selected tab and records it as the previous
		/// one. Login (0) and Gliederung (2) need no refresh here.
		/// </summary>
		private void handleChangedTabIndex()
		{
			if ( UserProfileColl.Current == null )
			{
				return;
			}
			if ( !this.m_layoutCalled )
			{
				return;
			}
			if ( this.appLocked )
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			if ( this.m_previousTab == 3 || this.m_previousTab == 4 )
			{
				if ( DirectXCapture.GetInstance.DXReady && DirectXCapture.GetInstance.DXcapture != null )
				{
					// DirectX is closed only when the capture exists and is ready; the argument is
					// true unless the new tab is the video tab again.
					this.videoControl.CloseDirectX( !( this.mainTabControl.SelectedIndex == 3 ) );
				}
			}
			switch ( this.mainTabControl.SelectedIndex )
			{
				case 1:
					this.profileControl.DisplayPersonalData();
					break;
				case 3:
					this.videoControl.PrepareToRecord();
					this.videoControl.Focus();
					break;
				case 4:
					this.renderControl.DisplayPersonalData();
					break;
				case 5:
					this.templateControl.DisplayPersonalData();
					break;
				case 6:
					this.uploadControl.DisplayPersonalData();
					this.uploadControl.PrintUploadStartValues();
					break;
			}
			this.m_previousTab = (byte)this.mainTabControl.SelectedIndex;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Listener for the drive-space controller. On a fine status it shows record minutes,
		/// remaining and used space in the status bar, and stops a running recording when remaining
		/// space falls below MINIMUM_DISK_SPACE. On any other status it drops the controller and
		/// data and clears both panels. Exceptions are shown and logged.
		/// </summary>
		private void tmrDriveSpace_Tick( StatusTickArgs args )
		{
			try
			{
				string recTime = LanguageResources.GetString( "DriveSpace.01" );
				string usedText = LanguageResources.GetString( "DriveSpace.02" );

				if ( args.State == StatusTickArgs.States.fine )
				{
					this.m_driveSpaceData.GetDataChunk( ref this.m_dChunk );
					// The DriveSpace.01 resource is used as a format string with record minutes as
					// {0} and the formatted remaining space as {1}.
					recTime = String.Format( recTime, this.m_dChunk.RecordMinutes, FileLengthFormatter.GetFileLengthFormat( this.m_dChunk.RemainingDiskSpace ) );
					this.sbpRecordMinutes.Text = recTime;
					string usedSpace = FileLengthFormatter.GetFileLengthFormat( this.m_dChunk.UsedDiskSpace );
					this.sbpDiskSpaceUsed.Text = usedSpace + " " + usedText;
					if ( this.videoControl.CurrentMediaStatus == NorveBex.Controls.TabUserControls.VideoControl.MediaStatus.Record && this.m_dChunk.RemainingDiskSpace < Constants.MINIMUM_DISK_SPACE )
					{
						this.videoControl.StopRecording();
						ErrorMessages.Show_LowDiskSpaceError( WorkingDirectories.RootDriveLetter.ToUpper() );
					}
				}
				else if ( this.m_driveSpaceController != null && this.m_driveSpaceController.LastStatus.State != StatusTickArgs.States.fine )
				{
					// Dropping the controller makes DetectDriveSpace read false, so setting it
					// true later builds a new controller.
					this.m_driveSpaceController = null;
					this.m_driveSpaceData = null;
					this.sbpDiskSpaceUsed.Text = string.Empty;
					this.sbpRecordMinutes.Text = string.Empty;
				}
			}
			catch ( System.Exception ex )
			{
				ErrorMessages.Show_UnusualException( ex );
				XMLExecuter.WriteErrorLog( ErrorMessages.GetExType( ex.ToString() ), ex.Message, ex.ToString() );
			}
		}

		#endregion

	}
}
