/*
 * Builds the application's main window: a fixed-size form with a main menu, a three-panel status
 * bar, a splitter and a flat tab control whose seven pages each host one tab user control.
 * InitializeComponent creates and lays out every part from localized resources, and the
 * constructor must run it before it creates the FormSizeAlign helper over the tab control. WndProc
 * passes each WM_GETMINMAXINFO message to that helper and then to default processing. The menu
 * items get no click handlers here and are protected, so subclasses can reach them. The audio
 * preferences process is prepared to start mmsys.cpl, with its events raised on this form's
 * thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using solmerel.NET.Components.FlatTabControl;

using NorveBex.Capture;
using NorveBex.Controls.Forms.Style;
using NorveBex.Core;
using NorveBex.Controls.TabUserControls;

namespace NorveBex.Controls.Forms {
	/// <summary>
	/// The Form used by App and maybe more projects
	/// </summary>
	public class MainForm_: System.Windows.Forms.Form {

		#region variables
		/// <summary>
        /// Debug window menu item
        /// </summary>
		protected System.Windows.Forms.MenuItem menuDebugWindow;
		/// <summary>
        /// Seperator above the debug menu items
        /// </summary>
		protected System.Windows.Forms.MenuItem menuDebugSeparator;
		/// <summary>
        /// Report an error
        /// </summary>
		protected System.Windows.Forms.MenuItem menuReportError;
		/// <summary>
        /// Debug window
        /// </summary>
		protected IDebugWindow debugWindowControl;
		/// <summary>
        /// Enables the application skin
        /// </summary>
		protected System.Windows.Forms.MenuItem enableAppFaceMenuItem;
		/// <summary>
        /// Seperator menu item
        /// </summary>
		protected System.Windows.Forms.MenuItem menuItem7;
		/// <summary>
        /// Designer components
        /// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
        /// The Main menu
        /// </summary>
		protected System.Windows.Forms.MainMenu mainHauptMenu;
		/// <summary>
        /// Button for closing the application
        /// </summary>
        protected System.Windows.Forms.MenuItem menuBeenden;
		/// <summary>
        ///  Button for info of the application.
        /// </summary>
        protected System.Windows.Forms.MenuItem menuUeber;
		/// <summary>
        /// Opens the video source properties
        /// </summary>
        protected System.Windows.Forms.MenuItem menuVideoQuelle;
		/// <summary>
        /// Opens audio source properties
        /// </summary>
        protected System.Windows.Forms.MenuItem menuAudioQuelle;
        /// <summary>
        /// Video codec properties
        /// </summary>
        protected System.Windows.Forms.MenuItem menuVideoCodec;
        /// <summary>
        /// Audio codec properties
        /// </summary>
        protected System.Windows.Forms.MenuItem menuAudioCodec;
		/// <summary>
		/// Seperator in menu
		/// </summary>
		protected System.Windows.Forms.MenuItem menuItem2;
        /// <summary>
        /// Button to open Windows sound settings
        /// </summary>
        protected System.Windows.Forms.MenuItem menuAudioPref;
		/// <summary>
        /// Deletes a media item from the album
        /// </summary>
        protected System.Windows.Forms.MenuItem menuLöschen;
		/// <summary>
        /// Starts the feedback form
        /// </summary>
        protected System.Windows.Forms.MenuItem menuFeedBack;
		/// <summary>
        /// Finish editing (Context menu)
        /// </summary>
        protected System.Windows.Forms.MenuItem menuEditFinish;
		/// <summary>
        /// Seperator below
        /// </summary>
        protected System.Windows.Forms.MenuItem menuEditFinishSeparator;
		/// <summary>
        /// Seperator of codec menu
        /// </summary>
        protected System.Windows.Forms.MenuItem menuCodecSeparator;
		/// <summary>
        /// Options menu
        /// </summary>
        protected System.Windows.Forms.MenuItem menuOptionen;
		/// <summary>
        /// Help menu
        /// </summary>
        protected System.Windows.Forms.MenuItem menuHilfe;
		/// <summary>
        /// Programm menu
        /// </summary>
        protected System.Windows.Forms.MenuItem menuProgramm;
		/// <summary>
        /// UI language
        /// </summary>
        protected System.Windows.Forms.MenuItem menuUIlang;
		/// <summary>
        /// Seperator in menu
        /// </summary>
        protected System.Windows.Forms.MenuItem menuItem4;
		/// <summary>
        /// Refresh devices
        /// </summary>
        protected System.Windows.Forms.MenuItem menuRefreshDevices;
		/// <summary>
        /// 'Always visible' mode
        /// </summary>
        protected System.Windows.Forms.MenuItem menuTopMost;
		/// <summary>
        /// Link to buy capturing software
        /// </summary>
        protected System.Windows.Forms.MenuItem menuBuyCam;
		/// <summary>
        /// Seperator menu item
        /// </summary>
        protected System.Windows.Forms.MenuItem menuItem6;
		/// <summary>
        /// Registration control
        /// </summary>
        protected System.Windows.Forms.MenuItem registrationDataMenuItem;
		/// <summary>
        /// Seperator menu item
        /// </summary>
        protected System.Windows.Forms.MenuItem menuItem5;
		/// <summary>
        /// Online help menu item
        /// </summary>
        protected System.Windows.Forms.MenuItem menuOnlineHelp;
		/// <summary>
        /// Online user guide
        /// </summary>
        protected System.Windows.Forms.MenuItem menuOnlineGuide;
		/// <summary>
        /// Product activation
        /// </summary>
        protected System.Windows.Forms.MenuItem productActivationMenuItem;
		/// <summary>
        /// Redeem voucher
        /// </summary>
        protected System.Windows.Forms.MenuItem redeemVoucherMenuItem;
		/// <summary>
        /// Designs menu
        /// </summary>
        protected System.Windows.Forms.MenuItem designsMenuItem;
		/// <summary>
        /// Refresh designs
        /// </summary>
        protected System.Windows.Forms.MenuItem refreshDesignsMenuItem;
		/// <summary>
        /// Check for updates
        /// </summary>
        protected System.Windows.Forms.MenuItem checkForUpdatesMenuItem;
		/// <summary>
        /// Seperator menu item
        /// </summary>
        protected System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
        /// Property pages menu item
        /// </summary>
        protected System.Windows.Forms.MenuItem propertyPagesMenuItem;

        /// <summary>
        /// Tabs with content controls
        /// </summary>
		protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabVideo;
		/// <summary>
		/// tabGliederung hosts scriptControl, tabUpload hosts uploadControl and tabRender hosts
		/// renderControl; each page gets a transparent background so the form's colour shows
		/// through.
		/// </summary>
		protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabGliederung;
		protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabUpload;
		/// <summary>
		/// Holds the pages in the order Login, Profil, Video, Render, Gliederung, layout, Upload;
		/// SelectedIndex 0 makes tabLogin the page shown at start.
		/// </summary>
		protected NorveBexTabControl mainTabControl;
		protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabRender;
		/// <summary>
		/// Added to the form's controls between the status bar and the tab control, and kept out of
		/// the tab order.
		/// </summary>
		protected System.Windows.Forms.Splitter splitter1;
		
		/// <summary>
		/// Shows its panels in the order sbpStatus, sbpRecordMinutes, sbpDiskSpaceUsed; ShowPanels
		/// is true and the sizing grip is off, matching the fixed border.
		/// </summary>
		protected System.Windows.Forms.StatusBar sbrStatus;
		protected System.Windows.Forms.StatusBarPanel sbpStatus;
        /// <summary>
        /// Second tab page, hosting profileControl.
        /// </summary>
        protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabProfil;

        /// <summary>
        /// Process object for the playback device settings
        /// </summary>
        protected System.Diagnostics.Process m_audioPreferences;
        /// <summary>
        /// Filled from a resource image stream with two images whose keys are empty, so images must
        /// be picked by index.
        /// </summary>
        protected internal System.Windows.Forms.ImageList ilFlags;

        /// <summary>
        /// Five images from a resource stream, all with empty keys, so index is the only way to
        /// select one.
        /// </summary>
        protected internal System.Windows.Forms.ImageList ilSchaltflächen;
        /// <summary>
        /// Holds menuEditFinish, a separator and menuLöschen; no control in this class uses it as
        /// its ContextMenu.
        /// </summary>
        protected System.Windows.Forms.ContextMenu ctmProfile;
        protected System.Windows.Forms.StatusBarPanel sbpDiskSpaceUsed;
        protected System.Windows.Forms.StatusBarPanel sbpRecordMinutes;
        /// <summary>
        /// Created with the components container, so Dispose releases it through that container.
        /// </summary>
        protected System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// First tab page and the one selected at start, hosting loginControl.
        /// </summary>
        protected solmerel.NET.Components.FlatTabControl.FlatTabPage tabLogin;
        /// <summary>
        /// Built with the components container as its constructor argument, like loginControl; both
        /// are also disposed by name in Dispose.
        /// </summary>
        protected ScriptControl scriptControl;
        protected LoginControl loginControl;
        /// <summary>
        /// Hosts templateControl and sits between tabGliederung and tabUpload.
        /// </summary>
        protected solmerel.NET.Components.FlatTabControl.FlatTabPage layoutTab;
        protected ProfileControl profileControl;
        protected TemplateControl templateControl;
        protected UploadControl uploadControl;
        protected VideoControl videoControl;
        /// <summary>
        /// Third top-level menu entry; unlike the other three, it gets no sub-items here.
        /// </summary>
        public System.Windows.Forms.MenuItem menuProfile;
        /// <summary>
        /// Set up here only with a FileName; the export dialog is created and left at its defaults.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog OFD_Profile_Import;
        public System.Windows.Forms.SaveFileDialog SFD_Profile_Export;

        /// <summary>
        /// Here is the actual Video Control Rendering
        /// </summary>
        protected RenderControl renderControl;

        /// <summary>
        /// Keeps the form size aligned to the tab control
        /// </summary>
        private FormSizeAlign formSizeAlign;

        /// <summary>
        /// Windows message sent when the window size or position is about to change
        /// </summary>
        private const int WM_GETMINMAXINFO = 0x0024;

		#endregion

        #region CreationCode
        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm_() {
            // Must come first: mainTabControl is null until the designer code has run.
            InitializeComponent();
            // The helper gets this form and the tab control; WndProc calls it without a null
            // check, so formSizeAlign needs to be set before size-limit messages reach the form.
            formSizeAlign = new FormSizeAlign(this,mainTabControl);
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // True for an explicit Dispose call; on the finalizer path only the base class runs.
            if (disposing) {
                // The container holds the main menu, both image lists, the tooltip and whatever
                // the login and script controls added through their constructor argument.
                if (components != null) { 
                    components.Dispose();
                }
                // Each tab user control is disposed by name even though its tab page is a child of
                // the form; repeated Dispose calls on a WinForms control are allowed.
                if(loginControl != null){
                    loginControl.Dispose();
                }
                if(profileControl != null){
                    profileControl.Dispose();
                }
                if(scriptControl != null){
                    scriptControl.Dispose();
                }
                if(videoControl != null){
                    videoControl.Dispose();
                }
				if(renderControl != null){
					renderControl.Dispose();
				}
                if(templateControl != null){
                    templateControl.Dispose();
                }
				if(uploadControl != null){
					uploadControl.Dispose();
				}
            }
            // Runs on both paths and releases the form's window handle and its child controls.
            base.Dispose( disposing );
        }

        #region Designer Code

        /// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm_));
			this.mainHauptMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuProgramm = new System.Windows.Forms.MenuItem();
			this.menuUIlang = new System.Windows.Forms.MenuItem();
			this.checkForUpdatesMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuBeenden = new System.Windows.Forms.MenuItem();
			this.menuOptionen = new System.Windows.Forms.MenuItem();
			this.menuVideoQuelle = new System.Windows.Forms.MenuItem();
			this.menuAudioQuelle = new System.Windows.Forms.MenuItem();
			this.propertyPagesMenuItem = new System.Windows.Forms.MenuItem();
			this.menuRefreshDevices = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuAudioPref = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.designsMenuItem = new System.Windows.Forms.MenuItem();
			this.refreshDesignsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuCodecSeparator = new System.Windows.Forms.MenuItem();
			this.menuVideoCodec = new System.Windows.Forms.MenuItem();
			this.menuAudioCodec = new System.Windows.Forms.MenuItem();
			this.menuProfile = new System.Windows.Forms.MenuItem();
			this.menuHilfe = new System.Windows.Forms.MenuItem();
			this.menuOnlineGuide = new System.Windows.Forms.MenuItem();
			this.menuOnlineHelp = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuBuyCam = new System.Windows.Forms.MenuItem();
			this.productActivationMenuItem = new System.Windows.Forms.MenuItem();
			this.redeemVoucherMenuItem = new System.Windows.Forms.MenuItem();
			this.registrationDataMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuReportError = new System.Windows.Forms.MenuItem();
			this.menuFeedBack = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuUeber = new System.Windows.Forms.MenuItem();
			this.menuDebugSeparator = new System.Windows.Forms.MenuItem();
			this.menuDebugWindow = new System.Windows.Forms.MenuItem();
			this.menuTopMost = new System.Windows.Forms.MenuItem();
			this.enableAppFaceMenuItem = new System.Windows.Forms.MenuItem();
			this.ilFlags = new System.Windows.Forms.ImageList(this.components);
			this.sbrStatus = new System.Windows.Forms.StatusBar();
			this.sbpStatus = new System.Windows.Forms.StatusBarPanel();
			this.sbpRecordMinutes = new System.Windows.Forms.StatusBarPanel();
			this.sbpDiskSpaceUsed = new System.Windows.Forms.StatusBarPanel();
			this.ilSchaltflächen = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ctmProfile = new System.Windows.Forms.ContextMenu();
			this.menuEditFinish = new System.Windows.Forms.MenuItem();
			this.menuEditFinishSeparator = new System.Windows.Forms.MenuItem();
			this.menuLöschen = new System.Windows.Forms.MenuItem();
			this.m_audioPreferences = new System.Diagnostics.Process();
			this.OFD_Profile_Import = new System.Windows.Forms.OpenFileDialog();
			this.mainTabControl = new NorveBex.Controls.Forms.Style.NorveBexTabControl();
			this.tabLogin = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.loginControl = new NorveBex.Controls.TabUserControls.LoginControl(this.components);
			this.tabProfil = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.profileControl = new NorveBex.Controls.TabUserControls.ProfileControl();
			this.tabVideo = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.videoControl = new NorveBex.Controls.TabUserControls.VideoControl();
			this.tabRender = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.renderControl = new NorveBex.Controls.TabUserControls.RenderControl();
			this.tabGliederung = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.scriptControl = new NorveBex.Controls.TabUserControls.ScriptControl(this.components);
			this.layoutTab = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.templateControl = new NorveBex.Controls.TabUserControls.TemplateControl();
			this.tabUpload = new solmerel.NET.Components.FlatTabControl.FlatTabPage();
			this.uploadControl = new NorveBex.Controls.TabUserControls.UploadControl();
			this.SFD_Profile_Export = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpRecordMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpDiskSpaceUsed)).BeginInit();
			this.mainTabControl.SuspendLayout();
			this.tabLogin.SuspendLayout();
			this.tabProfil.SuspendLayout();
			this.tabVideo.SuspendLayout();
			this.tabRender.SuspendLayout();
			this.tabGliederung.SuspendLayout();
			this.layoutTab.SuspendLayout();
			this.tabUpload.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainHauptMenu
			// 
			this.mainHauptMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuProgramm,
            this.menuOptionen,
            this.menuProfile,
            this.menuHilfe});
			// 
			// menuProgramm
			// 
			this.menuProgramm.Index = 0;
			this.menuProgramm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUIlang,
            this.checkForUpdatesMenuItem,
            this.menuItem1,
            this.menuBeenden});
			resources.ApplyResources(this.menuProgramm, "menuProgramm");
			// 
			// menuUIlang
			// 
			this.menuUIlang.Index = 0;
			resources.ApplyResources(this.menuUIlang, "menuUIlang");
			// 
			// checkForUpdatesMenuItem
			// 
			this.checkForUpdatesMenuItem.Index = 1;
			resources.ApplyResources(this.checkForUpdatesMenuItem, "checkForUpdatesMenuItem");
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			resources.ApplyResources(this.menuItem1, "menuItem1");
			// 
			// menuBeenden
			// 
			this.menuBeenden.Index = 3;
			resources.ApplyResources(this.menuBeenden, "menuBeenden");
			// 
			// menuOptionen
			// 
			this.menuOptionen.Index = 1;
			this.menuOptionen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuVideoQuelle,
            this.menuAudioQuelle,
            this.propertyPagesMenuItem,
            this.menuRefreshDevices,
            this.menuItem2,
            this.menuAudioPref,
            this.menuItem4,
            this.designsMenuItem,
            this.menuCodecSeparator,
            this.menuVideoCodec,
            this.menuAudioCodec});
			resources.ApplyResources(this.menuOptionen, "menuOptionen");
			// 
			// menuVideoQuelle
			// 
			this.menuVideoQuelle.Index = 0;
			resources.ApplyResources(this.menuVideoQuelle, "menuVideoQuelle");
			// 
			// menuAudioQuelle
			// 
			this.menuAudioQuelle.Index = 1;
			resources.ApplyResources(this.menuAudioQuelle, "menuAudioQuelle");
			// 
			// propertyPagesMenuItem
			// 
			this.propertyPagesMenuItem.Index = 2;
			resources.ApplyResources(this.propertyPagesMenuItem, "propertyPagesMenuItem");
			// 
			// menuRefreshDevices
			// 
			this.menuRefreshDevices.Index = 3;
			resources.ApplyResources(this.menuRefreshDevices, "menuRefreshDevices");
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			resources.ApplyResources(this.menuItem2, "menuItem2");
			// 
			// menuAudioPref
			// 
			this.menuAudioPref.Index = 5;
			resources.ApplyResources(this.menuAudioPref, "menuAudioPref");
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			resources.ApplyResources(this.menuItem4, "menuItem4");
			// 
			// designsMenuItem
			// 
			this.designsMenuItem.Index = 7;
			this.designsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.refreshDesignsMenuItem});
			resources.ApplyResources(this.designsMenuItem, "designsMenuItem");
			// 
			// refreshDesignsMenuItem
			// 
			this.refreshDesignsMenuItem.Index = 0;
			resources.ApplyResources(this.refreshDesignsMenuItem, "refreshDesignsMenuItem");
			// 
			// menuCodecSeparator
			// 
			this.menuCodecSeparator.Index = 8;
			resources.ApplyResources(this.menuCodecSeparator, "menuCodecSeparator");
			// 
			// menuVideoCodec
			// 
			this.menuVideoCodec.Index = 9;
			resources.ApplyResources(this.menuVideoCodec, "menuVideoCodec");
			// 
			// menuAudioCodec
			// 
			this.menuAudioCodec.Index = 10;
			resources.ApplyResources(this.menuAudioCodec, "menuAudioCodec");
			// 
			// menuProfile
			// 
			this.menuProfile.Index = 2;
			resources.ApplyResources(this.menuProfile, "menuProfile");
			// 
			// menuHilfe
			// 
			this.menuHilfe.Index = 3;
			this.menuHilfe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOnlineGuide,
            this.menuOnlineHelp,
            this.menuItem6,
            this.menuBuyCam,
            this.productActivationMenuItem,
            this.redeemVoucherMenuItem,
            this.registrationDataMenuItem,
            this.menuItem7,
            this.menuReportError,
            this.menuFeedBack,
            this.menuItem5,
            this.menuUeber,
            this.menuDebugSeparator,
            this.menuDebugWindow,
            this.menuTopMost,
            this.enableAppFaceMenuItem});
			resources.ApplyResources(this.menuHilfe, "menuHilfe");
			// 
			// menuOnlineGuide
			// 
			this.menuOnlineGuide.Index = 0;
			resources.ApplyResources(this.menuOnlineGuide, "menuOnlineGuide");
			// 
			// menuOnlineHelp
			// 
			this.menuOnlineHelp.Index = 1;
			resources.ApplyResources(this.menuOnlineHelp, "menuOnlineHelp");
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			resources.ApplyResources(this.menuItem6, "menuItem6");
			// 
			// menuBuyCam
			// 
			this.menuBuyCam.Index = 3;
			resources.ApplyResources(this.menuBuyCam, "menuBuyCam");
			// 
			// productActivationMenuItem
			// 
			this.productActivationMenuItem.Index = 4;
			resources.ApplyResources(this.productActivationMenuItem, "productActivationMenuItem");
			// 
			// redeemVoucherMenuItem
			// 
			this.redeemVoucherMenuItem.Index = 5;
			resources.ApplyResources(this.redeemVoucherMenuItem, "redeemVoucherMenuItem");
			// 
			// registrationDataMenuItem
			// 
			this.registrationDataMenuItem.Index = 6;
			resources.ApplyResources(this.registrationDataMenuItem, "registrationDataMenuItem");
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 7;
			resources.ApplyResources(this.menuItem7, "menuItem7");
			// 
			// menuReportError
			// 
			this.menuReportError.Index = 8;
			resources.ApplyResources(this.menuReportError, "menuReportError");
			// 
			// menuFeedBack
			// 
			this.menuFeedBack.Index = 9;
			resources.ApplyResources(this.menuFeedBack, "menuFeedBack");
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 10;
			resources.ApplyResources(this.menuItem5, "menuItem5");
			// 
			// menuUeber
			// 
			this.menuUeber.Index = 11;
			resources.ApplyResources(this.menuUeber, "menuUeber");
			// 
			// menuDebugSeparator
			// 
			this.menuDebugSeparator.Index = 12;
			resources.ApplyResources(this.menuDebugSeparator, "menuDebugSeparator");
			// 
			// menuDebugWindow
			// 
			this.menuDebugWindow.Index = 13;
			resources.ApplyResources(this.menuDebugWindow, "menuDebugWindow");
			// 
			// menuTopMost
			// 
			this.menuTopMost.Index = 14;
			resources.ApplyResources(this.menuTopMost, "menuTopMost");
			// 
			// enableAppFaceMenuItem
			// 
			this.enableAppFaceMenuItem.Checked = true;
			this.enableAppFaceMenuItem.Index = 15;
			resources.ApplyResources(this.enableAppFaceMenuItem, "enableAppFaceMenuItem");
			// 
			// ilFlags
			// 
			this.ilFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFlags.ImageStream")));
			this.ilFlags.TransparentColor = System.Drawing.Color.Transparent;
			this.ilFlags.Images.SetKeyName(0, "");
			this.ilFlags.Images.SetKeyName(1, "");
			// 
			// sbrStatus
			// 
			resources.ApplyResources(this.sbrStatus, "sbrStatus");
			this.sbrStatus.Name = "sbrStatus";
			this.sbrStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpStatus,
            this.sbpRecordMinutes,
            this.sbpDiskSpaceUsed});
			this.sbrStatus.ShowPanels = true;
			this.sbrStatus.SizingGrip = false;
			// 
			// sbpStatus
			// 
			this.sbpStatus.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			resources.ApplyResources(this.sbpStatus, "sbpStatus");
			// 
			// sbpRecordMinutes
			// 
			resources.ApplyResources(this.sbpRecordMinutes, "sbpRecordMinutes");
			// 
			// sbpDiskSpaceUsed
			// 
			resources.ApplyResources(this.sbpDiskSpaceUsed, "sbpDiskSpaceUsed");
			// 
			// ilSchaltflächen
			// 
			this.ilSchaltflächen.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSchaltflächen.ImageStream")));
			this.ilSchaltflächen.TransparentColor = System.Drawing.Color.Transparent;
			this.ilSchaltflächen.Images.SetKeyName(0, "");
			this.ilSchaltflächen.Images.SetKeyName(1, "");
			this.ilSchaltflächen.Images.SetKeyName(2, "");
			this.ilSchaltflächen.Images.SetKeyName(3, "");
			this.ilSchaltflächen.Images.SetKeyName(4, "");
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// ctmProfile
			// 
			this.ctmProfile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditFinish,
            this.menuEditFinishSeparator,
            this.menuLöschen});
			// 
			// menuEditFinish
			// 
			this.menuEditFinish.Index = 0;
			resources.ApplyResources(this.menuEditFinish, "menuEditFinish");
			// 
			// menuEditFinishSeparator
			// 
			this.menuEditFinishSeparator.Index = 1;
			resources.ApplyResources(this.menuEditFinishSeparator, "menuEditFinishSeparator");
			// 
			// menuLöschen
			// 
			this.menuLöschen.Index = 2;
			resources.ApplyResources(this.menuLöschen, "menuLöschen");
			// 
			// m_audioPreferences
			// 
			this.m_audioPreferences.EnableRaisingEvents = true;
			this.m_audioPreferences.StartInfo.Domain = "";
			this.m_audioPreferences.StartInfo.FileName = "mmsys.cpl";
			this.m_audioPreferences.StartInfo.LoadUserProfile = false;
			this.m_audioPreferences.StartInfo.Password = null;
			this.m_audioPreferences.StartInfo.StandardErrorEncoding = null;
			this.m_audioPreferences.StartInfo.StandardOutputEncoding = null;
			this.m_audioPreferences.StartInfo.UserName = "";
			this.m_audioPreferences.SynchronizingObject = this;
			// 
			// OFD_Profile_Import
			// 
			this.OFD_Profile_Import.FileName = "openFileDialog1";
			// 
			// mainTabControl
			// 
			this.mainTabControl.Controls.Add(this.tabLogin);
			this.mainTabControl.Controls.Add(this.tabProfil);
			this.mainTabControl.Controls.Add(this.tabVideo);
			this.mainTabControl.Controls.Add(this.tabRender);
			this.mainTabControl.Controls.Add(this.tabGliederung);
			this.mainTabControl.Controls.Add(this.layoutTab);
			this.mainTabControl.Controls.Add(this.tabUpload);
			resources.ApplyResources(this.mainTabControl, "mainTabControl");
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			// 
			// tabLogin
			// 
			this.tabLogin.BackColor = System.Drawing.Color.Transparent;
			this.tabLogin.Controls.Add(this.loginControl);
			resources.ApplyResources(this.tabLogin, "tabLogin");
			this.tabLogin.Name = "tabLogin";
			// 
			// loginControl
			// 
			this.loginControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.loginControl, "loginControl");
			this.loginControl.Name = "loginControl";
			// 
			// tabProfil
			// 
			this.tabProfil.BackColor = System.Drawing.Color.Transparent;
			this.tabProfil.Controls.Add(this.profileControl);
			resources.ApplyResources(this.tabProfil, "tabProfil");
			this.tabProfil.Name = "tabProfil";
			// 
			// profileControl
			// 
			this.profileControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.profileControl, "profileControl");
			this.profileControl.Name = "profileControl";
			// 
			// tabVideo
			// 
			this.tabVideo.BackColor = System.Drawing.Color.Transparent;
			this.tabVideo.Controls.Add(this.videoControl);
			resources.ApplyResources(this.tabVideo, "tabVideo");
			this.tabVideo.Name = "tabVideo";
			// 
			// videoControl
			// 
			this.videoControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.videoControl.CurrentMediaStatus = NorveBex.Controls.TabUserControls.VideoControl.MediaStatus.None;
			resources.ApplyResources(this.videoControl, "videoControl");
			this.videoControl.Name = "videoControl";
			// 
			// tabRender
			// 
			this.tabRender.BackColor = System.Drawing.Color.Transparent;
			this.tabRender.Controls.Add(this.renderControl);
			resources.ApplyResources(this.tabRender, "tabRender");
			this.tabRender.Name = "tabRender";
			// 
			// renderControl
			// 
			this.renderControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.renderControl, "renderControl");
			this.renderControl.Name = "renderControl";
			// 
			// tabGliederung
			// 
			this.tabGliederung.BackColor = System.Drawing.Color.Transparent;
			this.tabGliederung.Controls.Add(this.scriptControl);
			resources.ApplyResources(this.tabGliederung, "tabGliederung");
			this.tabGliederung.Name = "tabGliederung";
			// 
			// scriptControl
			// 
			this.scriptControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.scriptControl, "scriptControl");
			this.scriptControl.Name = "scriptControl";
			// 
			// layoutTab
			// 
			this.layoutTab.BackColor = System.Drawing.Color.Transparent;
			this.layoutTab.Controls.Add(this.templateControl);
			resources.ApplyResources(this.layoutTab, "layoutTab");
			this.layoutTab.Name = "layoutTab";
			// 
			// templateControl
			// 
			this.templateControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.templateControl, "templateControl");
			this.templateControl.Name = "templateControl";
			// 
			// tabUpload
			// 
			this.tabUpload.BackColor = System.Drawing.Color.Transparent;
			this.tabUpload.Controls.Add(this.uploadControl);
			resources.ApplyResources(this.tabUpload, "tabUpload");
			this.tabUpload.Name = "tabUpload";
			// 
			// uploadControl
			// 
			this.uploadControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this.uploadControl, "uploadControl");
			this.uploadControl.Name = "uploadControl";
			// 
			// MainForm_
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.sbrStatus);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.mainTabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Menu = this.mainHauptMenu;
			this.Name = "MainForm_";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.MainForm__Load);
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpRecordMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpDiskSpaceUsed)).EndInit();
			this.mainTabControl.ResumeLayout(false);
			this.tabLogin.ResumeLayout(false);
			this.tabProfil.ResumeLayout(false);
			this.tabVideo.ResumeLayout(false);
			this.tabRender.ResumeLayout(false);
			this.tabGliederung.ResumeLayout(false);
			this.layoutTab.ResumeLayout(false);
			this.tabUpload.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Passes size limit requests on to the size alignment helper
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // The Message struct is passed to the helper by value, so it cannot change m.Result
            // here; it can only act through what LParam points to.
            if (m.Msg == WM_GETMINMAXINFO) {
                formSizeAlign.HandleWindowsMessage(m);
            }
            // Runs for every message, including WM_GETMINMAXINFO, so default processing always
            // follows the helper.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Hooked to Load in InitializeComponent; the body is empty, so loading adds nothing beyond
        /// the base Form behaviour.
        /// </summary>
        private void MainForm__Load(object sender, System.EventArgs e) {
        }

        #endregion
    }
}
