using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using solmerel.NET.FileEdit.AviHeaderEdit;
using solmerel.NET.Common.Controls.Teleprompter;
using solmerel.NET.Common.Components;
using solmerel.NET.Components;
using solmerel.NET.Components.NumberSelector;
using solmerel.NET.Components.WindowsUI;
using solmerel.NET.Resources.Localizing;

using NorveBex.Controls.Forms;
using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.SplashScreen;
using NorveBex.Core.Tools;
using NorveBex.Data;
using NorveBex.Data.UserData;
using NorveBex.Capture;
using NorveBex.Capture.Core;

using Microsoft.DirectX.DirectSound;

namespace NorveBex.Controls.TabUserControls
{
  // **************************************************************************
  #region Class VideoControl

  /// <summary>   class VideoControl extends the <see cref="VideoControl_"/> and implementes <see cref="IVideoControl"/>.
  ///             </summary>
  [DesignerCategory("Code")]
  [ResourcesOwner(typeof(VideoControl_))]
  public class VideoControl : VideoControl_, IVideoControl
  {
    #region Enum MediaStatus

    /// <summary>   Enum MediaStatus. </summary>
    public enum MediaStatus
    {
      /// <summary>   An enum constant representing the none option.   </summary>
      None,
      /// <summary>   An enum constant representing the record option. </summary>
      Record,
      /// <summary>   An enum constant representing the stopped option.    </summary>
      Stopped,
      /// <summary>   An enum constant representing the running option. </summary>
      Running,
      /// <summary>   An enum constant representing the preview option. </summary>
      Preview,
      /// <summary>   An enum constant representing the file preview option.    </summary>
      FilePreview,
      /// <summary>   An enum constant representing the count down option. </summary>
      CountDown
    }
    #endregion

    /// <summary>
    /// Stays Guid.Empty until DeviceAuswahl finds a capture device whose description, cut to 31
    /// characters, equals the text of the checked audio menu item; StartOrStopRecord passes it to
    /// the DirectSound Capture constructor.
    /// </summary>
    public System.Guid CaptureDeviceGuid = System.Guid.Empty;
    /// <summary>
    /// Sized NumberRecordNotification + 1, which gives 17 entries; InitNotifications fills and
    /// registers only the first 16, so the last entry keeps its default value.
    /// </summary>
    public Microsoft.DirectX.DirectSound.BufferPositionNotify[] PositionNotify = new Microsoft.DirectX.DirectSound.BufferPositionNotify[VideoControl.NumberRecordNotification + 1];

    /// <summary>
    /// Set by WaveFileSpeichern to the profile's tmp folder, ending in a separator; CreateRIFF
    /// appends FileName and ".wav" to it.
    /// </summary>
    public string SoundPath = string.Empty;
    /// <summary>
    /// Set to the current part name in WaveFileSpeichern just before CreateRIFF builds the WAV path
    /// from it.
    /// </summary>
    string FileName = string.Empty;

    /// <summary>   String encoder for FF.  </summary>
    string ffmpegexe = string.Empty;
    /// <summary>   Directory of the FF MPEG encoder. </summary>
    private string FFMpegEncoderDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + cAppPath;

    /// <summary>   The Devices.   </summary>
    private CaptureDevicesCollection devices = new CaptureDevicesCollection();

    /// <summary>   Number of records.  </summary>
    public const int NumberRecordNotification = 16;


    /// <summary>   The application Folder of the NorveBex program.  </summary>
    private const string cAppPath = @"rw\";
    /// <summary>   String encoder for FF.  </summary>
    private const string cFFMpegEncoder = "encoder2.bin";
    /// <summary>   String encoder for DLL FF.   </summary>
    private const string cFFMpegEncoderDLL = "pthreadGC2.dll";
    /// <summary>   String MetaData for Injecor.    </summary>
    private const string cFFMpegMetaDataInjecor = "mdi.bin";

    #region create properties page excludes

    /// <summary>   Create the DX property page excludes.   </summary>
    /// <returns>   An ArrayList instance. </returns>
    private static ArrayList createDXPropertyPageExcludes()
    {
      // The callback MenuItemGenerator_PropertyPageNameCallBack skips property pages of these
      // seven pin and compressor types, so they never appear in the property-page menu.
      var l_arrayList = new ArrayList()
      {
        PropertyPageType.VideoCapturePin,
        PropertyPageType.VideoPreviewPin,
        PropertyPageType.VideoCompressor,
        PropertyPageType.VideoCompressorVFW,
        PropertyPageType.AudioCapturePin,
        PropertyPageType.AudioPreviewPin,
        PropertyPageType.AudioCompressor
      };

      // The list is built once and held in the static DX_PROPERTY_PAGE_EXCLUDES field.
      return l_arrayList;
    }
    #endregion

    // **************************************************************************
    #region Event Members

    #region ClipComplete

    /// <summary>   Delegate for subscribing to the "ClipCompleted"-event. Methods which shall subscribe to the event, must be of the signature "void NameOfTheHandler();"  </summary>
    public delegate void ClipCompletedHandler();
    /// <summary>   Delegate event handler for notifying the client tabcontrol to select the next tab.    </summary>
    private static ClipCompletedHandler m_clipCompleted;
    /// <summary>   Delegate for subscribing to the "ClipCompleted"-event. Methods which shall subscribe to the event, must be of the signature "void NameOfYourHandlerMethod();"  </summary>
    public static event ClipCompletedHandler ClipCompleteted
    {
      // Synchronized accessors on a static event lock on the type, so subscribe and unsubscribe
      // calls from different threads cannot lose each other's handlers; OnClipCompleted invokes
      // the delegate only when the video tab is not the selected tab.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { m_clipCompleted += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { m_clipCompleted -= value; }
    }
    #endregion

    #endregion

    // **************************************************************************
    #region members

    #region Countdown
    /// <summary>   Definition for event handler taking no parameter and returning no parameter.    </summary>
    private delegate void countdownFinishedHandler();
    /// <summary>   Delegate for event "CountdownFinished", which will be raised after the local countdown of 3 sec has passed.    </summary>
    private countdownFinishedHandler CountdownFinished;
    #endregion

    #region members

    /// <summary>
    /// Assigned through SetMainForm and used by most handlers without a null check, so it has to be
    /// set before any menu, record or play handler runs.
    /// </summary>
    private NorveBex.Controls.Forms.IMainForm MainForm;
    /// <summary>
    /// Used only in btnAufnahme_OnRun to ask before overwriting a part that has an ID or was
    /// uploaded.
    /// </summary>
    private IScript script;
    /// <summary>
    /// Picture-mode flag: true when a recording is a still image plus microphone audio instead of
    /// camera capture. cmdBildLaden_Click, ShowAppPart, SeekTrackBar_SetValue and
    /// seekTrackBar_Scroll set it, and nothing in this class sets it back to false.
    /// </summary>
    private bool bild_variante = false;
    /// <summary>
    /// True once a still image exists for the current part; Bildprüfung resets it and checks the
    /// tmp jpg again.
    /// </summary>
    private bool bild_geladen = false;
    /// <summary>
    /// Created by OpenTeleprompter and disposed and set to null by CloseTeleprompter; handlers
    /// check for null or IsDisposed before they use it.
    /// </summary>
    private TeleprompterForm m_teleprompterForm;
    /// <summary>
    /// True only while CloseTeleprompter runs, so the Closed handler and the teleprompter button
    /// handlers neither flip the button state nor save DisplayTeleprompter during a programmatic
    /// close.
    /// </summary>
    private bool teleprompterClosing;
    /// <summary>
    /// Reentrancy guard for alignTeleprompter, because moving either form raises the location and
    /// size events that call it again.
    /// </summary>
    private bool teleprompterResizing;
    /// <summary>
    /// True while DirectSound capture is active; Record starts the capture buffer only when both
    /// this and bild_variante are true.
    /// </summary>
    private bool RecordBool;
    /// <summary>
    /// Result of clearing the old recording before the countdown; in camera mode false cancels the
    /// countdown and falls back to preview.
    /// </summary>
    private bool fileDeleted;
    /// <summary>
    /// True after a picture-mode recording started and false after the play button; btnStop_Click
    /// finalizes the WAV and runs the encoder only when this and bild_variante are both true, so
    /// stopping playback leaves the audio file alone.
    /// </summary>
    private bool von_aufnahme;
    /// <summary>
    /// Stop time in seconds read after stopping; in camera mode its truncated value becomes the
    /// part's Length.
    /// </summary>
    private double v_dblStopLength;
    /// <summary>
    /// Set true only when btnStop_Click actually stopped a recording or playback; it gates saving
    /// the profile and refreshing the debug window.
    /// </summary>
    private bool m_performCue;
    /// <summary>
    /// Reused wherever a second count is split into Minute and Second for the timer labels.
    /// </summary>
    private CalcMediaPosition m_PosCalc;
    private double m_currentPosition;
    private double m_stopTime;
    /// <summary>
    /// A value with Ticks == 0 means the timer has not started; the first Record-status tick in
    /// UpdateStatusBar sets it to now and btnStop_Click resets it to new DateTime().
    /// </summary>
    private DateTime m_recordStartTime;
    private DateTime m_recordTime;
    private TimeSpan m_recordTimeSpan;
    /// <summary>
    /// Starts at 3 in btnAufnahme_OnRun and drops by 0.5 on each CountDown-status timer tick, so
    /// the countdown takes six ticks.
    /// </summary>
    private double m_countDownCount;
    #endregion

    #endregion

    //  ***********************************
    #region Constructor

    /// <summary>   Default constructor.  </summary>
    public VideoControl()
    {
      // Wires every child control's events here; the designer-created controls come from the base
      // class.
      seekTrackBar.MouseEnter += new EventHandler(seekTrackBar_MouseEnter);
      seekTrackBar.MouseLeave += new EventHandler(seekTrackBar_MouseLeave);
      seekTrackBar.Scroll += new EventHandler(seekTrackBar_Scroll);
      numberSelector1.SelectedNumberChanged += new NumberSelector.SelectedNumberChangedEventHandler(numberSelector1_SelectedNumberChanged);
      ((System.Windows.Forms.Control)btnWiedergabe).Click += new System.EventHandler(btnWiedergabe_Click);
      ((System.Windows.Forms.Control)btnStop).Click += new System.EventHandler(btnStop_Click);
      btnAufnahme.OnRun += new RunStopButton.RunHandler(btnAufnahme_OnRun);
      btnAufnahme.OnStop += new RunStopButton.StopHandler(btnAufnahme_OnStop);
      teleprompterButton.OnRun += new RunStopButton.RunHandler(teleprompterButton_OnRun);
      teleprompterButton.OnStop += new RunStopButton.StopHandler(teleprompterButton_OnStop);
      tmrPlayCount.Tick += new EventHandler(tmrPlayCount_Tick);

      ParentChanged += new EventHandler(VideoControl_ParentChanged);
      // Record is the only subscriber of CountdownFinished, so recording begins only when the
      // countdown in UpdateStatusBar reaches zero.
      CountdownFinished += new countdownFinishedHandler(Record);

      // The field is passed by ref, so afterwards it may refer to a different control instance;
      // later uses such as the scroll messages in ProcessCmdKey go to whatever this leaves in the
      // field.
      ReadOnlyTextBox.Replace(ref rtxVideoPartNotes);

      ((System.Windows.Forms.Control)cmdBildLaden).Click += new System.EventHandler(cmdBildLaden_Click);
    }

    /// <summary>   Registers the validating handler at the new parent tab page.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void VideoControl_ParentChanged(object sender, EventArgs e)
    {
      // Parent is cast to TabPage, so placing the control in any other container throws
      // InvalidCastException; each change to a non-null parent adds the Validating handler to that
      // page.
      if (Parent != null)
      {
        ((TabPage)Parent).Validating += new CancelEventHandler(VideoTab_Validating);
      }
    }

    /// <summary>   Prevents leaving the video tab while counting down, recording or playing.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Cancel event information.   </param>
    private void VideoTab_Validating(object sender, CancelEventArgs e)
    {
      // The countdown is checked through the control's own status because DirectXCapture is not
      // recording yet while it runs; cancelling Validating keeps the user on the video tab.
      if (m_currentMediaStatus == MediaStatus.CountDown ||
          DirectXCapture.GetInstance.CurrentStatus == DirectXCapture.MediaStatus.RECORDING ||
          DirectXCapture.GetInstance.CurrentStatus == DirectXCapture.MediaStatus.PLAYING)
      {
        e.Cancel = true;
      }
    }

    /// <summary>   Releases the teleprompter and the DirectX capture.  </summary>
    /// <param name="disposing">   True to release managed resources. </param>
    protected override void Dispose(bool disposing)
    {
      // Managed cleanup only: the teleprompter is closed first so its main-form subscription is
      // removed, and the capture is disposed only if an instance exists, so GetInstance is never
      // reached just to dispose something.
      if (disposing)
      {
        CloseTeleprompter();
        if (DirectXCapture.InstanceExists)
        {
          DirectXCapture.GetInstance.Dispose();
        }
      }
      // The base class releases its designer components after this control's own resources are
      // gone.
      base.Dispose(disposing);
    }
    #endregion
    // **************************************************************************
    #region control properties
    string GrundPfadBild = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar;
    private System.Windows.Forms.Control m_oldPreviewWindow;
    [Browsable(false)]
    public VideoControl.MediaStatus CurrentMediaStatus
    {
      // Shares m_currentMediaStatus with the explicit IVideoControl property, so both views always
      // read and write the same value.
      get { return m_currentMediaStatus; }
      set { m_currentMediaStatus = value; }
    }

    /// <summary>
    /// Write-only; the main form must call this before the control handles any menu or button
    /// event.
    /// </summary>
    public NorveBex.Controls.Forms.IMainForm SetMainForm
    {
      set { MainForm = value; }
    }
    public IScript SetScriptTab
    {
      set { script = value; }
    }

    /// <summary>
    /// Turning the timer off also stops the countdown, the record timer label and the play position
    /// updates, because all of them run from tmrPlayCount_Tick.
    /// </summary>
    bool IVideoControl.ActivatePlayCounter
    {
      set { tmrPlayCount.Enabled = value; }
    }
    VideoControl.MediaStatus IVideoControl.CurrentMediaStatus
    {
      get { return m_currentMediaStatus; }
      set { m_currentMediaStatus = value; }
    }
    int IVideoControl.OrderToPrepare
    {
      // Zero-based part order that PrepareToRecord looks for; PrepareToRecord resets it to 0 once
      // it finds a matching part.
      get { return m_orderToPrepare; }
      set { m_orderToPrepare = value; }
    }

    /// <summary>
    /// Central state of the control; UpdateStatusBar's switch on it decides what each timer tick
    /// does.
    /// </summary>
    private VideoControl.MediaStatus m_currentMediaStatus;
    private int m_orderToPrepare;
    /// <summary>
    /// True from creating a new teleprompter form until BrowserReady has applied the saved
    /// settings; while it is true saveTeleprompterSettings does nothing.
    /// </summary>
    private bool m_initTeleprompter;

    [Browsable(false)]
    public bool RecordButtonEnabled
    {
      // Write-only switch for the record button, used by the main form.
      set { btnAufnahme.Enabled = value; }
    }
    public TeleprompterForm TeleprompterForm
    {
      get { return m_teleprompterForm; }
    }
    #endregion
    // **************************************************************************
    #region control events
    #region Init

    /// <summary>   Initializes the DirectX object after an application restart (after the RootDrive is changed for instance)  </summary>
    public void InitDX()
    {
      // GetInstance is expected to hand back the shared capture object; if it is not ready, the
      // error type it reports is shown before the handler is attached.
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

      if (l_directXCapture.DXReady == false)
      {
        HandleDirectXError();
      }

      // Each call adds another CaptureInitialized handler to the current instance; RefreshDevices
      // disposes the old instance first, so the new one gets exactly one.
      l_directXCapture.CaptureInitialized += new DirectXCapture.CaptureInitializedEventHandler(directXCapture_CaptureInitialized);
    }

    /// <summary>   If DirectX is not ready, deal with errors. </summary>
    public void HandleDirectXError()
    {
      // No instance means nothing to report, so the method does nothing.
      if (DirectXCapture.InstanceExists)
      {
        DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
        DirectXCapture.ErrorType l_lastDXErrorType = l_directXCapture.GetLastErrorType();
        // NONE returns quietly; DX_NOT_INSTALLED has its own dialog; the minimum-requirements and
        // filter errors show the generic DirectX dialog with the error's numeric value, and the
        // filter error is also logged.
        switch (l_lastDXErrorType)
        {
          case DirectXCapture.ErrorType.NONE:
            return;

          case DirectXCapture.ErrorType.DX_NOT_INSTALLED:
            ErrorMessages.Show_DirectXNotInstalled();
            return;

          case DirectXCapture.ErrorType.SYSTEM_NOT_MEET_MINIMUM_REQUIREMENTS:
            ErrorMessages.Show_DirectXError((byte)l_lastDXErrorType);
            return;

          case DirectXCapture.ErrorType.INITIALIZE_FILTERS_ERROR:
            XMLExecuter.WriteErrorLog(LanguageResources.GetString("DXLib.01"), LanguageResources.GetString("DXLib.01"), l_directXCapture.GetLastError());
            ErrorMessages.Show_DirectXError((byte)l_lastDXErrorType);
            return;

          case DirectXCapture.ErrorType.SYSTEM_CODEC_ERROR:
            // The codec case runs its text once per control: m_codecMessageDisplayed stays true
            // afterwards, so later codec errors skip it.
            if (m_codecMessageDisplayed == false)
            {
              m_codecMessageDisplayed = true;
              // Composes text from the first '|'-separated segment of the resource, with a line
              // break, "(None)" and the last capture error as format arguments.
              string[] lines = LanguageResources.GetString("DXLib.04").Split('|');

              string l_message =
                System.String.Format(lines[0], Environment.NewLine, "(None)", l_directXCapture.GetLastError());
            }
            break;
          default:
            break;
        }
      }
    }

    /// <summary>   Refresh the connected audio and video devices. </summary>
    /// <returns>   True if it succeeds, false if it fails. </returns>
    public bool RefreshDevices()
    {
      // The current file name is saved without its extension so it can be given back to the
      // re-created capture instance at the end.
      string l_fileName = null;

      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

      if (l_directXCapture.FileName != null && l_directXCapture.FileName != String.Empty)
      {
        // Cuts at the last '.', e.g. "D:\rec\Intro.wmv" becomes "D:\rec\Intro"; a name with no '.'
        // gives LastIndexOf -1 and Substring throws ArgumentOutOfRangeException.
        l_fileName = l_directXCapture.FileName.Substring(0, l_directXCapture.FileName.LastIndexOf('.'));
      }

      // A running, recording or stopped graph is told to stop, and the method then polls every
      // millisecond on the UI thread until DXcapture reports Stopped, so the UI is blocked until
      // the graph has stopped.
      if (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.PLAYING ||
          l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.RECORDING ||
          l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
      {
        l_directXCapture.Stop();


        while (l_directXCapture.DXcapture.Stopped == false)
        {
          Thread.Sleep(1);
        }
      }

      // Teardown order: detach the preview, close playback and capture, clear the file name and
      // status, then dispose before InitDX builds a fresh instance and registers
      // CaptureInitialized on it again.
      ClosePreviewWindow();
      l_directXCapture.ClosePlayback();
      l_directXCapture.CloseCapture();
      l_directXCapture.FileName = null;
      m_currentMediaStatus = MediaStatus.None;
      l_directXCapture.Dispose();
      InitDX();

      // GetInstance here returns the instance InitDX just created, so the saved name is restored
      // on the new object, not the disposed one.
      DirectXCapture.GetInstance.FileName = l_fileName;

      // The caller learns whether the rebuilt capture is usable.
      return DirectXCapture.GetInstance.DXReady;
    }

    /// <summary>   Direct x capture initialized.   </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void directXCapture_CaptureInitialized(System.Object sender, EventArgs e)
    {
      // Rebuilds the source, codec and property-page menus once the capture graph reports that it
      // is initialized.
      UpdateMenu();
    }

    #endregion
    #region PreviewWindow, WindowsForms

    /// <summary>   Closes the preview window. </summary>
    private void ClosePreviewWindow()
    {
      // Checking InstanceExists keeps this from creating a capture instance just to detach a
      // preview.
      if (DirectXCapture.InstanceExists)
      {
        DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

        if (l_directXCapture.DXReady && l_directXCapture.DXcapture != null)
        {
          // The detached window is remembered in m_oldPreviewWindow until a later finally block
          // clears it; setting PreviewWindow to null takes the video off panelVideo.
          m_oldPreviewWindow = l_directXCapture.DXcapture.PreviewWindow;
          l_directXCapture.DXcapture.PreviewWindow = null;
          panelVideo.Refresh();
          // Resets the status to None as a side effect; callers that must keep the status, such as
          // UpdateMenu, save it before the call and restore it afterwards.
          m_currentMediaStatus = MediaStatus.None;
        }
      }
    }

    /// <summary>   Stops playback and preview and resets the capture.  </summary>
    /// <param name="videoTabLeaved">   True if the video tab has been left. </param>
    public void CloseDirectX(bool videoTabLeaved)
    {
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

      // A playing or stopped graph is stopped, detached, cleared and re-initialized whether or not
      // the tab was left, so the next preview starts from a clean capture graph.
      if (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.PLAYING ||
          l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
      {
        ClosePreviewWindow();
        l_directXCapture.Stop();
        while (l_directXCapture.DXcapture.Stopped == false)
        {
          Thread.Sleep(1);
        }
        l_directXCapture.FileName = null;
        l_directXCapture.ClosePlayback();
        l_directXCapture.InitializeCapture();
        CurrentMediaStatus = MediaStatus.None;
      }
      else if (videoTabLeaved)
      {
        // Leaving the tab in any other state, for example a READY live preview, still detaches the
        // preview, closes playback and re-initializes capture.
        ClosePreviewWindow();
        if (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
        {
          l_directXCapture.Stop();
          while (l_directXCapture.DXcapture.Stopped == false)
          {
            Thread.Sleep(1);
          }
        }
        else
        {
          l_directXCapture.FileName = null;
          l_directXCapture.ClosePlayback();
        }
        l_directXCapture.InitializeCapture();
        CurrentMediaStatus = MediaStatus.None;
      }

      // Leaving the tab forgets the current part and closes the teleprompter, so PrepareToRecord
      // has to choose a part again when the tab comes back.
      if (videoTabLeaved)
      {
        m_currentApp = null;
        CloseTeleprompter();
      }
    }

    #endregion

    #region Menüausblendung
    /// <summary>
    /// Adjusts the picture-mode controls (image-load button, teleprompter and record buttons) to
    /// the current part when the video source menu holds a single checked entry, i.e. no camera is
    /// in use; with more video entries only the audio warning can happen.
    /// </summary>
    public void Menüausblendung()
    {
      // Without a current profile there is no per-profile folder, so nothing is adjusted.
      if (UserProfileColl.Current != null)
      {
        // Per-profile tmp folder, <AppData>\NorveBex\<profile id>\tmp\, where picture mode keeps
        // <part>.jpg, <part>.wav and <part>.wmv.
        string l_bildlader = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
        // A single checked audio entry means no real microphone is listed, so the user is warned
        // before trying to record.
        if ((MainForm.MenuAudioQuelle.MenuItems.Count == 1) && (MainForm.MenuAudioQuelle.MenuItems[0].Checked == true))
        {
          MessageBox.Show(LanguageResources.GetString("No_Audio_Device"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        if ((MainForm.MenuVideoQuelle.MenuItems.Count == 1) && (MainForm.MenuVideoQuelle.MenuItems[0].Checked == true))
        {
          // Both video menus are disabled in this branch, so the nested check that follows always
          // takes its first branch.
          MainForm.MenuVideoCodec.Enabled = false;
          MainForm.MenuVideoQuelle.Enabled = false;

          if ((MainForm.MenuVideoCodec.Enabled == false) && (MainForm.MenuVideoQuelle.Enabled == false))
          {
            if (m_currentApp != null)
            {
              ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
              // RecordType 0 parts allow picture recording: the image button and the teleprompter
              // are enabled and the teleprompter is opened or closed to match its button's state.
              if (l_part.RecordType == 0)
              {
                cmdBildLaden.Visible = true;
                teleprompterButton.Enabled = true;
                if (teleprompterButton.State == RunStopButtonStates.Run) { teleprompterButton_OnRun(); }
                else
                  teleprompterButton_OnStop();
              }
              else if (l_part.RecordType == 2)
              {
                // RecordType 2 parts cannot record here: the image button is hidden and the record
                // and teleprompter buttons are disabled.
                cmdBildLaden.Visible = false;
                btnAufnahme.Enabled = false;
                teleprompterButton.Enabled = false;
                teleprompterButton_OnStop();
              }
            }


          }
          else
          {
            cmdBildLaden.Visible = false;

          }
          // The image button works only with a current part of RecordType 0; any other type hides
          // it.
          if (m_currentApp == null) { cmdBildLaden.Enabled = false; }

          else
          {
            ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
            if (l_part.RecordType == 0)
            {
              cmdBildLaden.Enabled = true;
            }
            else cmdBildLaden.Visible = false;
          }


          // An existing tmp WMV for the part switches the status to FilePreview; loading a new
          // image stays enabled only when the matching WAV also exists, because the WMV can then
          // be rebuilt from it.
          if ((m_currentApp != null) && (System.IO.File.Exists(l_bildlader + m_currentApp + ".wmv")))
          {

            m_currentMediaStatus = MediaStatus.FilePreview;
            if (System.IO.File.Exists(l_bildlader + m_currentApp + ".wav"))
            {
              ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
              if (l_part.RecordType == 0)
              { cmdBildLaden.Enabled = true; }
              else { cmdBildLaden.Enabled = false; }
            }
            else
              cmdBildLaden.Enabled = false;
          }
        }
      }
    }
    #endregion
    #region Menu events

    /// <summary>   Update &lt;see cref="VideoControl&gt;"/> forms the menu after changing the devices.  </summary>
    public void UpdateMenu()
    {
      // Runs Menüausblendung first so the picture controls match the devices before the menus are
      // rebuilt.
      Menüausblendung();

      Control l_previewWindow = null;
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
      // ClosePreviewWindow resets the status to None, so the status is saved here and put back
      // right after.
      MediaStatus l_status = m_currentMediaStatus;
      ClosePreviewWindow();
      m_currentMediaStatus = l_status;



      // Both source menus are regenerated from the capture's filters, with the click handlers that
      // switch devices.
      MenuItemGenerator.GenerateFilterTypeItems(MenuItemGenerator.FilterType.VIDEO_INPUT,
        l_directXCapture,
        MainForm.MenuVideoQuelle,
        new EventHandler(menuVideoQuelle_Click));

      MenuItemGenerator.GenerateFilterTypeItems(MenuItemGenerator.FilterType.AUDIO_INPUT,
        l_directXCapture,
        MainForm.MenuAudioQuelle,
        new EventHandler(menuAudioQuelle_Click));

      // The static callback is attached only while property-page items are generated, so its
      // skipping and renaming applies to this menu only; detaching afterwards stops the next
      // UpdateMenu from adding a second subscription.
      MenuItemGenerator.PropertyPageNameCallBack += new PropertyPageMenuItemCallBackEventHandler(MenuItemGenerator_PropertyPageNameCallBack);

        MenuItemGenerator.GeneratePropertyPageItems(
                l_directXCapture,
                MainForm.MenuPropertyPages,
                new EventHandler(propertyPage_Click)
              );
      

      // Removing with a new delegate instance works because delegate equality compares the target
      // object and the method.
      MenuItemGenerator.PropertyPageNameCallBack -= new PropertyPageMenuItemCallBackEventHandler(MenuItemGenerator_PropertyPageNameCallBack);

      if (l_previewWindow != null)
      {
        l_previewWindow = null;
      }
    }

    /// <summary>   Menu item generator property page name call back.   </summary>
    /// <param name="e">    Property page menu item call back event information.  </param>
    private void MenuItemGenerator_PropertyPageNameCallBack(PropertyPageMenuItemCallBackEventArgs e)
    {
      // Any failure is shown and logged; the property page then keeps its original name.
      try
      {
        // Excluded pin and compressor types are marked skipped and get no menu item.
        if (DX_PROPERTY_PAGE_EXCLUDES.Contains(e.PropertyPage.Type))
        {
          e.SkipPropertyPage = true;
          return;
        }

        // The position of each name sets its resource key: index i maps to "PropertyPageType."
        // plus i in two digits, e.g. "Video Crossbar" at index 3 becomes "PropertyPageType.03".
        string[] l_devices = {"Video Capture Device", "Video Capture Pin", "Video Preview Pin", "Video Crossbar", "Video Compressor", "Video TV Tuner", "Video Compressor VFW", 
                              "Audio Capture Device", "Audio Capture Pin", "Audio Preview Pin", "Audio Crossbar", "Audio Compressor"
                             };

        // The bound 12 matches the 12 entries of l_devices.
        for (int i = 0; i < 12; i++)
        {
          bool foundVideoDevice = false;
          bool foundAudioDevice = false;

          foundVideoDevice = e.PropertyPage.Name == l_devices[i].ToString();
          foundAudioDevice = e.PropertyPage.Name == l_devices[i].ToString();

          if (foundVideoDevice || foundAudioDevice)
          {
            string l_ressourceString = "PropertyPageType." + String.Format("{0:d2}", i);
            string l_propertyPageName = LanguageResources.GetString(l_ressourceString);

            DirectShowPropertyPage l_directShowPropertyPage = e.PropertyPage as DirectShowPropertyPage;

            if (l_directShowPropertyPage != null)
            {
              string l_propertyObjectName = l_directShowPropertyPage.PropertyObject;
              // Fills any {0} placeholder in the localized name with an empty string and trims the
              // surrounding spaces.
              l_propertyPageName = String.Format(l_propertyPageName, String.Empty).Trim();
            }

            // Replaces the menu text with the localized name; page names that match none of the 12
            // entries keep their own text.
            e.PropertyPageName = l_propertyPageName;
          }
        }
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
    }

    /// <summary>   Video menu source event handler. Called by menuVideoQuelle for click events.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void menuVideoQuelle_Click(System.Object sender, System.EventArgs e)
    {
      // Runs Menüausblendung first so the picture controls match the current devices before the
      // switch.
      Menüausblendung();

      if (m_currentMediaStatus == MediaStatus.FilePreview)
      {
        // The selector is 1-based and part order is 0-based, e.g. selected number 3 gives order 2;
        // 0 or less falls back to 0; playback is then closed before the graph is rebuilt.
        m_orderToPrepare = numberSelector1.SelectedNumber > 0 ? numberSelector1.SelectedNumber - 1 : 0;
        DirectXCapture.GetInstance.ClosePlayback();
      }

      // While recording, device changes are ignored.
      if (m_currentMediaStatus != MediaStatus.Record)
      {
        MenuItem l_menuItem = sender as MenuItem;

        // Relies on sender being a MenuItem; on success the tab selection is raised again so the
        // tab reloads with the new device.
        if (GetNewVideoDevice(l_menuItem.Text))
        {
          RaiseTabSelectedEvent();
        }
      }
    }

    public void cmdBildLaden_Click(System.Object sender, System.EventArgs e)
    {
      // The timer label is saved now and written back at the end, because the SetFileName calls
      // can rewrite it.
      string l_anzeigezeit = lblTimerState.Text;
      Menüausblendung();
      // Brings up the live preview before the dialog opens.
      SetFileName(true, false, true);

      string l_quelle;

      // Base path of the part's picture in the profile's tmp folder, without extension; ".jpg" is
      // appended when saving.
      String l_bildloader = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp;

      // The dialog opens on the desktop folder held in GrundPfadBild.
      OpenFielBildLaden.InitialDirectory = GrundPfadBild;
      OpenFielBildLaden.Filter = "Photo (*.jpg, *.bmp, *.gif, *.png)|*.jpg; *.bmp; *.gif; *.png";
      OpenFielBildLaden.FileName = String.Empty;


      if (OpenFielBildLaden.ShowDialog() == DialogResult.OK)
      {
        // Confirming the dialog forces the live preview again before the picture replaces the
        // panel background.
        SetFileName(true, true, true);
        l_quelle = OpenFielBildLaden.FileName;
        System.Drawing.Image img = System.Drawing.Image.FromFile(l_quelle);

        // Fits the picture into a 320x240 frame and keeps its aspect ratio; decimal arithmetic
        // keeps the exact 4:3 comparison in the third case free of binary rounding, and a picture
        // with height 0 throws DivideByZeroException.
        decimal x = 0;
        decimal y = 0;
        decimal iheight = 0;
        decimal iwidth = 0;
        decimal sheight = 240;
        decimal swidth = 320;
        iheight = img.Height;
        iwidth = img.Width;

        // Wider than 4:3: width becomes 320 and height scales, e.g. 1600x900 gives 320x180, with
        // empty bands above and below.
        if (swidth / sheight < iwidth / iheight)
        {
          x = swidth;
          y = iheight * (swidth / iwidth);

          Bitmap l_scaledPhoto = new Bitmap(img, Convert.ToInt32(x), Convert.ToInt32(y));
          panelVideo.BackgroundImage = l_scaledPhoto;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;
          // DrawToBitmap renders the panel with its centred background into a 320x240 snapshot, so
          // the saved JPG is always exactly 320x240 including the bands.
          Bitmap l_panelSnapshot = new Bitmap(320, 240);
          panelVideo.DrawToBitmap(l_panelSnapshot, System.Drawing.Rectangle.FromLTRB(0, 0, 320, 240));
          l_panelSnapshot.Save(l_bildloader + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
          panelVideo.BackgroundImage = l_panelSnapshot;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;

          bild_geladen = true;
          // A new picture rebuilds the WMV from an existing WAV and removes the stale resume FLV.
          VideoNeu_und_FLVDelete();
        }

        // Taller than 4:3: height becomes 240 and width scales, e.g. 600x800 gives 180x240, with
        // empty bands left and right.
        if (swidth / sheight > iwidth / iheight)
        {
          x = iwidth * (sheight / iheight);
          y = sheight;

          Bitmap l_scaledPhoto = new Bitmap(img, Convert.ToInt32(x), Convert.ToInt32(y));
          panelVideo.BackgroundImage = l_scaledPhoto;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;
          Bitmap l_panelSnapshot = new Bitmap(320, 240);
          panelVideo.DrawToBitmap(l_panelSnapshot, System.Drawing.Rectangle.FromLTRB(0, 0, 320, 240));
          l_panelSnapshot.Save(l_bildloader + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
          panelVideo.BackgroundImage = l_panelSnapshot;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;

          bild_geladen = true;
          VideoNeu_und_FLVDelete();
        }

        // Exactly 4:3, e.g. 640x480, is scaled to fill 320x240.
        if (swidth / sheight == iwidth / iheight)
        {
          x = swidth;
          y = sheight;

          Bitmap l_scaledPhoto = new Bitmap(img, Convert.ToInt32(x), Convert.ToInt32(y));
          panelVideo.BackgroundImage = l_scaledPhoto;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;
          Bitmap l_panelSnapshot = new Bitmap(320, 240);
          panelVideo.DrawToBitmap(l_panelSnapshot, System.Drawing.Rectangle.FromLTRB(0, 0, 320, 240));
          l_panelSnapshot.Save(l_bildloader + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
          panelVideo.BackgroundImage = l_panelSnapshot;
          panelVideo.BackgroundImageLayout = ImageLayout.Center;

          bild_geladen = true;
          VideoNeu_und_FLVDelete();
        }

        // The JPG is also copied into the resume folder, replacing an older copy, but only when
        // that folder already exists; this code does not create it.
        if (System.IO.File.Exists(l_bildloader + ".jpg"))
        {
          string l_resumepfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar ;
          string l_resume = l_resumepfad + m_currentApp + ".jpg";
          if (System.IO.Directory.Exists(l_resumepfad))
          {
            if (System.IO.File.Exists(l_resumepfad + m_currentApp + ".jpg"))
            {
                System.IO.File.Delete(l_resumepfad + m_currentApp + ".jpg");
            }

            System.IO.File.Copy(l_bildloader + ".jpg", l_resume);
          }
        }
      }
      
      // Runs whether or not the dialog was confirmed.
      btnAufnahme.State = RunStopButtonStates.Run;

      lblTimerState.Text = l_anzeigezeit;
      m_currentMediaStatus = MediaStatus.FilePreview;
      // Recording is enabled only once a picture has been loaded in this control, which also turns
      // on picture mode.
      if (bild_geladen) { btnAufnahme.Enabled = true; bild_variante = true; }
      else {
        btnAufnahme.Enabled = false; 
      }
    }

    /// <summary>
    /// After a picture change: rebuilds the part's WMV when a WAV exists, then deletes
    /// resume\flv\&lt;part&gt;.flv.
    /// </summary>
    void VideoNeu_und_FLVDelete()
    {
      string l_wavpfad;
      string l_flvsel;

      l_wavpfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".wav";
      if (System.IO.File.Exists(l_wavpfad))
      {
        // The encoder runs as a separate process and is not waited for, so the FLV is deleted
        // while encoding may still be in progress.
        CreateFLV_with_JPG_and_WAV();
      }

      l_flvsel = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar + "flv" + Path.DirectorySeparatorChar + m_currentApp + ".flv";

      if (System.IO.File.Exists(l_flvsel))
      {
        System.IO.File.Delete(l_flvsel);
      }
    }


    /// <summary>   Get a new video device.  </summary>
    /// <param name="deviceName">   Name of the device. </param>
    /// <returns>   True if it succeeds, false if it fails. </returns>
    public bool GetNewVideoDevice(string deviceName)
    {
      // Runs Menüausblendung first so the picture controls match the devices before the device is
      // chosen.
      Menüausblendung();
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

      // Index 0 of the video menu is "(None)"; a null name falls back to the first real device at
      // index 1 whenever one exists.
      if (deviceName == null && MainForm.MenuVideoQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuVideoQuelle.MenuItems[0].Checked = false;
        MainForm.MenuVideoQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuVideoQuelle.MenuItems[1].Text;
        cmdBildLaden.Visible = false;
      }

      // Together with the next check, "(None)" is replaced by item 1 whether or not item 0 was
      // checked, so "(None)" survives only when the menu has no real device.
      if (deviceName == "(None)" && MainForm.MenuVideoQuelle.MenuItems[0].Checked && MainForm.MenuVideoQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuVideoQuelle.MenuItems[0].Checked = false;
        MainForm.MenuVideoQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuVideoQuelle.MenuItems[1].Text;
        cmdBildLaden.Visible = false;
      }

      if (deviceName == "(None)" && MainForm.MenuVideoQuelle.MenuItems[0].Checked == false && MainForm.MenuVideoQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuVideoQuelle.MenuItems[0].Checked = false;
        MainForm.MenuVideoQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuVideoQuelle.MenuItems[1].Text;
        cmdBildLaden.Visible = false;
      }
      // Still no device: picture mode, so the record button goes to its Stop state and the image
      // button shows, enabled only when a part is selected.
      if (deviceName == "(None)" || deviceName == null)
      {
        btnAufnahme.State = RunStopButtonStates.Stop;
        cmdBildLaden.Visible = true;
        if (m_currentApp != null) { cmdBildLaden.Enabled = true; }
        else cmdBildLaden.Enabled = false;
      }
      else { btnAufnahme.Enabled = true; cmdBildLaden.Visible = false; }
      // The device index is found by comparing menu texts; the last match wins and no match leaves
      // index 0, the "(None)" entry.
      int l_videoDeviceIndex = 0;
      for (int i = 0; i < MainForm.MenuVideoQuelle.MenuItems.Count; i++)
      {
        if (MainForm.MenuVideoQuelle.MenuItems[i].Text == deviceName)
        {
          l_videoDeviceIndex = i;
        }
      }
      if (l_directXCapture.SelectVideoDevice(l_videoDeviceIndex))
      {
        // A video device without an audio device only gets a hint, and only after the main form's
        // layout has run, so startup shows no dialog.
        if (l_directXCapture.DXcapture != null && l_directXCapture.DXcapture.AudioDevice == null)
        {
          if (MainForm.LayoutCalled == true)
          {
            string[] lines = LanguageResources.GetString("DeviceMassage.04").Split('|');
            ErrorMessages.Show_MsgBoxInfoHint(lines[0], lines[1]);
          }
        }
        // UpdateMenu rebuilds the menus, then the checked entry's text is stored in AppConfig as
        // the video device; the status text is set and cleared within the same call.
        UpdateMenu();
        foreach (MenuItem l_menuItem in MainForm.MenuVideoQuelle.MenuItems)
        {
          if (l_menuItem.Checked)
          {
            MainForm.StatusBarText = LanguageResources.GetString("StatusBar.12");
            Core.AppConfig.MediaDevices.VideoDevice = l_menuItem.Text;
            MainForm.StatusBarText = String.Empty;
            break;
          }
        }

        return true;
      }
      else
      {
        // The failure message joins a fixed resource line with the first segment of a '|'-split
        // resource and uses its second segment as the caption.
        string[] lines = LanguageResources.GetString("DeviceMassage.05").Split('|');

        ErrorMessages.Show_MsgBoxInfoHint(LanguageResources.GetString("DeviceMassage.08") + Environment.NewLine + lines[0], lines[1]);
        return false;
      }
    }

    private void menuAudioQuelle_Click(System.Object sender, System.EventArgs e)
    {
      // Same preparation as the video handler: the order is kept 0-based and playback closed
      // before the audio device changes.
      if (m_currentMediaStatus == MediaStatus.FilePreview)
      {
        m_orderToPrepare = numberSelector1.SelectedNumber > 0 ? numberSelector1.SelectedNumber - 1 : 0;
        DirectXCapture.GetInstance.ClosePlayback();
      }

      // Ignored while recording; sender has to be a MenuItem.
      if (m_currentMediaStatus != MediaStatus.Record)
      {
        MenuItem l_menuItem = sender as MenuItem;

        if (GetNewAudioDevice(l_menuItem.Text))
        {
          RaiseTabSelectedEvent();
        }
      }
    }

    /// <summary>
    /// Mirrors GetNewVideoDevice for the audio menu: "(None)" or null falls back to item 1 when a
    /// real device exists, and the picture-mode controls are left alone.
    /// </summary>
    public bool GetNewAudioDevice(string deviceName)
    {
      Menüausblendung();
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
      if (deviceName == null && MainForm.MenuAudioQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuAudioQuelle.MenuItems[0].Checked = false;
        MainForm.MenuAudioQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuAudioQuelle.MenuItems[1].Text;
      }

      if (deviceName == "(None)" && MainForm.MenuAudioQuelle.MenuItems[0].Checked && MainForm.MenuAudioQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuAudioQuelle.MenuItems[0].Checked = false;
        MainForm.MenuAudioQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuAudioQuelle.MenuItems[1].Text;
      }

      if (deviceName == "(None)" && MainForm.MenuAudioQuelle.MenuItems[0].Checked == false && MainForm.MenuAudioQuelle.MenuItems.Count > 1)
      {
        MainForm.MenuAudioQuelle.MenuItems[0].Checked = false;
        MainForm.MenuAudioQuelle.MenuItems[1].Checked = true;
        deviceName = MainForm.MenuAudioQuelle.MenuItems[1].Text;
      }

      // Last matching text wins; no match selects index 0.
      int l_audioDeviceIndex = 0;
      for (int i = 0; i < MainForm.MenuAudioQuelle.MenuItems.Count; i++)
      {
        if (MainForm.MenuAudioQuelle.MenuItems[i].Text == deviceName)
        {
          l_audioDeviceIndex = i;
        }
      }
      if (l_directXCapture.SelectAudioDevice(l_audioDeviceIndex))
      {
        // Picking audio while no video device is set only gives a hint after layout.
        if (l_directXCapture.DXcapture != null && l_directXCapture.DXcapture.VideoDevice == null)
        {
          if (MainForm.LayoutCalled == true)
          {
            string[] lines = LanguageResources.GetString("DeviceMassage.06").Split('|');
            ErrorMessages.Show_MsgBoxInfoHint(lines[0], lines[1]);
          }
        }
        // After the menus are rebuilt, the checked audio entry's text is stored as the configured
        // audio device.
        UpdateMenu();
        foreach (MenuItem l_menuItem in MainForm.MenuAudioQuelle.MenuItems)
        {
          if (l_menuItem.Checked)
          {
            MainForm.StatusBarText = LanguageResources.GetString("StatusBar.12");
            Core.AppConfig.MediaDevices.AudioDevice = l_menuItem.Text;
            MainForm.StatusBarText = String.Empty;
            break;
          }
        }
        return true;
      }
      else
      {
        // The failure message is built the same way as the video failure, from the audio
        // resources.
        string[] lines = LanguageResources.GetString("DeviceMassage.07").Split('|');

        ErrorMessages.Show_MsgBoxInfoHint(LanguageResources.GetString("DeviceMassage.09") + Environment.NewLine + lines[0], lines[1]);
        return false;
      }
    }

    /// <summary>   Property page click.    </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void propertyPage_Click(System.Object sender, System.EventArgs e)
    {
      // Relies on sender being a PropertyPageMenuItem; the page is shown with this control as
      // owner.
      PropertyPageMenuItem l_propertyPageMenuItem = sender as PropertyPageMenuItem;

      try
      {
        l_propertyPageMenuItem.PropertyPage.Show(this);
      }
      catch (Exception ex)
      {
        // Any failure shows the page name and the full exception text instead of throwing.
        MessageBox.Show("Unable display property page " + l_propertyPageMenuItem.Text + ".\n\n" + ex.Message + "\n\n" + ex.ToString());
      }
      // After the page closes, the main form's refresh-devices item is clicked so the changed
      // settings rebuild the devices.
      MainForm.MenuRefreshDevices.PerformClick();
    }

    /// <summary>   Menu video codec click. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void menuVideoCodec_Click(System.Object sender, System.EventArgs e)
    {
      // Codecs can change only when idle or in live preview, never during recording, playback or
      // file preview.
      if (m_currentMediaStatus == MediaStatus.None || m_currentMediaStatus == MediaStatus.Preview)
      {
        try
        {
          MenuItem l_menuItem = sender as MenuItem;
          DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
          // Menu index 0 means no compressor; index n maps to compressor n - 1, e.g. the third
          // item (Index 2) selects VideoCompressors[1].
          l_directXCapture.DXcapture.VideoCompressor = l_menuItem.Index > 0 ? l_directXCapture.DXfilters.VideoCompressors[l_menuItem.Index - 1] : null;
          // The stored device is selected again so the graph is rebuilt with the new compressor.
          GetNewVideoDevice(Core.AppConfig.MediaDevices.VideoDevice);
          RaiseTabSelectedEvent();
        }
        catch (Exception)
        {
          MessageBox.Show(LanguageResources.GetString("DeviceMassage.08"));
        }
      }
    }

    /// <summary>   Menu audio codec click. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void menuAudioCodec_Click(System.Object sender, System.EventArgs e)
    {
      // Same rule as for video codecs: only while idle or in live preview.
      if (m_currentMediaStatus == MediaStatus.None || m_currentMediaStatus == MediaStatus.Preview)
      {
        try
        {
          MenuItem l_menuItem = sender as MenuItem;
          DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
          // Index 0 clears the audio compressor; index n maps to AudioCompressors[n - 1].
          l_directXCapture.DXcapture.AudioCompressor = l_menuItem.Index > 0 ? l_directXCapture.DXfilters.AudioCompressors[l_menuItem.Index - 1] : null;
          GetNewAudioDevice(Core.AppConfig.MediaDevices.AudioDevice);
          RaiseTabSelectedEvent();
        }
        catch (Exception)
        {
          MessageBox.Show(LanguageResources.GetString("DeviceMassage.09"));
        }
      }
    }

    #endregion
    #region RaiseTabSelectedEvent

    /// <summary>   If the current TabControl referenced by the Parent-property is actually the selected TabControl, the RaiseTabControlSelectedIndexChangedEvent() is called.  </summary>
    public void RaiseTabSelectedEvent()
    {
      // Does nothing unless this control's tab page is the selected one.
      if (MainForm.IsSelectedTab(Parent))
      {
        DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
        // The tab-change event is raised again only when an audio device is present.
        if (l_directXCapture.DXcapture != null && l_directXCapture.DXcapture.AudioDevice != null)
        {
          // With more than one part, the selector's 1-based choice is kept as a 0-based order for
          // the reload.
          if (numberSelector1.RangeEnd > 1)
          {
            m_orderToPrepare = numberSelector1.SelectedNumber - 1;
          }

          MainForm.RaiseTabControlSelectedIndexChangedEvent();
        }
        // With a profile loaded, the record button follows DirectX readiness.
        if (UserProfileColl.Current != null)
          btnAufnahme.Enabled = l_directXCapture.DXReady;
      }
    }

    #endregion

    #region numberSelector events

    /// <summary>   NumberSelector selected number changed. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Selected number changed event information.   </param>
    private void numberSelector1_SelectedNumberChanged(object sender, NumberSelector.SelectedNumberChangedEventArgs e)
    {
      // Switches to the part whose order matches the selected number and prepares it for
      // recording.
      ApplicationFiles l_applicationFiles = UserProfileColl.Current.AppCollection;
      ApplicationPart l_appPart = l_applicationFiles.Files[m_currentApp];
      // 1-based selector to 0-based order, e.g. 2 becomes 1; a selection of 0 wraps to 255 through
      // the unchecked byte cast and matches no part unless one has that order.
      byte l_newAppNumber = (byte)(e.SelectedNumber - 1);
      btnAufnahme.Enabled = true;
      // Picking the part that is already current does nothing except enable the record button.
      if (l_appPart.Order != l_newAppNumber)
      {
        try
        {
          foreach (ApplicationPart l_part in l_applicationFiles.Files)
          {
            if (l_part.Order == l_newAppNumber)
            {
              m_currentApp = l_part.Name;
              m_orderToPrepare = l_part.Order;
              // PrepareToRecord looks the part up again through m_orderToPrepare, which is set
              // just before the call.
              PrepareToRecord();                                        
              break;
            }
          }
        }
        catch (Exception ex)
        {
          ErrorMessages.Show_UnusualException(ex);
          XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
        }
      }
    }
    #endregion

    #region video preparation

    /// <summary>   Deactivate the play controls.    </summary>
    public void DeactivatePlayControls()
    {
      // Chained assignment disables both the play and the record button.
      btnWiedergabe.Enabled = btnAufnahme.Enabled = false; 
    }


    /// <summary>   Prepared to record (load the AVI-file with the next revealed name etc.).  </summary>
    public void PrepareToRecord()
    {
      // Without a user profile there are no parts to prepare.
      if (UserProfileColl.Current == null)        
      {
        return;
      }

      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
      if (l_directXCapture.DXReady && l_directXCapture.DXcapture != null)
      {
        // The timer has to run because the status bar, countdown and play position all update on
        // its ticks.
        if (tmrPlayCount.Enabled == false)
        {
          tmrPlayCount.Enabled = true;
        }

        UserProfileColl.Current.CheckFileAvailability();

        if (UserProfileColl.Current.AppCollection.Files.Count > 0)
        {
          foreach (ApplicationPart l_part in UserProfileColl.Current.AppCollection.Files)
          {
            // The part with the requested order becomes current and the order resets to 0; if none
            // matches, m_currentApp keeps its previous value.
            if (l_part.Order == m_orderToPrepare)
            {
              m_currentApp = l_part.Name;
              m_orderToPrepare = 0;
              break;
            }
          }
          // Layout is suspended while labels, selector and preview change together.
          this.SuspendLayout();
          ShowAppPart(true);
          SetFileName(true, false, true);
          this.ResumeLayout();
        }
        else { ShowAppPart(false); }

        // The teleprompter is opened or closed to match the profile's saved preference, and the
        // button state is set to match.
        if (UserProfileColl.Current.Info.DisplayTeleprompter)
        {
          teleprompterButton_OnRun();
          teleprompterButton.State = RunStopButtonStates.Run;
        }
        else
        {
          teleprompterButton_OnStop();
          teleprompterButton.State = RunStopButtonStates.Stop;
        }
      } // end if l_directXCapture.DXReady && l_directXCapture.DXcapture != null
      else
      {
        // Capture is not usable: the current part is cleared and, when no filters exist, the
        // instance is disposed and fetched again so its error type can be shown.
        m_currentApp = null;
        {
          bool l_directXReady = false;
          if (l_directXCapture.DXfilters == null)
          {
            SplashScreen.SplashScreen.CloseForm();

            l_directXCapture.Dispose();
            l_directXCapture = DirectXCapture.GetInstance;
            byte l_lastDXErrorType = (byte)l_directXCapture.GetLastErrorType();
            if (l_lastDXErrorType > 0)
            {
              ErrorMessages.Show_DirectXError(l_lastDXErrorType);
            }
            else
            {
              l_directXReady = true;
            }
          }
          else
          {
            l_directXReady = true;
          }
          // Either way the tab then shows no part, which disables the record button or warns when
          // the profile has no parts.
          ShowAppPart(false);
        }
      }
    }
    /// <summary>   Shows the application part.   </summary>
    /// <param name="AppPartAvailable"> True if application part available. </param>
    public void ShowAppPart(bool AppPartAvailable)
    {
      // With no current part, only the record button is adjusted: enabled when the profile has
      // parts, otherwise a warning is shown and the teleprompter closes.
      if (m_currentApp == null)
      {
        if (UserProfileColl.Current != null)
        {
          UserProfile l_profile = UserProfileColl.Current;
          ApplicationPartColl l_applicationPartColl = l_profile.AppCollection.Files;
          if (l_applicationPartColl.Count > 0)
          {
            btnAufnahme.Enabled = true;
          }
          else
          {
            MessageBox.Show(LanguageResources.GetString("no_appPart"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            btnAufnahme.Enabled = false;
            teleprompterButton_OnStop();
          }
        }
        return;
      }
      // Runs Menüausblendung so the picture controls match the part shown next.
      Menüausblendung();

      if (AppPartAvailable)
      {
        ApplicationFiles l_applicationFiles = UserProfileColl.Current.AppCollection;
        ApplicationPart l_appPart = l_applicationFiles.Files[m_currentApp];

        // The selector is rebuilt only when the part count changed, e.g. 3 parts give range 1..3,
        // with tooltips keyed by order + 1 holding part names.
        if (numberSelector1.RangeEnd != (byte)l_applicationFiles.Files.Count)
        {
          numberSelector1.RangeEnd = (byte)l_applicationFiles.Files.Count;
          numberSelector1.RangeStart = 1;
          numberSelector1.ToolTip.RemoveAll();
          foreach (ApplicationPart l_part in UserProfileColl.Current.AppCollection.Files)
          {
            numberSelector1.SetToolTip((byte)(l_part.Order + 1), l_part.Name);
          }
        }

        // The label shows the 1-based order and name, e.g. order 0 named "Intro" gives "1. Intro".
        if (l_appPart != null)
        {
          numberSelector1.SelectedNumber = l_appPart.Order + 1;
          lblVideoPart.Text = (l_appPart.Order + 1) + ". " + l_appPart.Name;
          rtxVideoPartNotes.Text = l_appPart.Notes;
        }

        // A part with notes opens the teleprompter; empty notes close it.
        if (l_appPart.Notes != String.Empty)
        {
          teleprompterButton_OnRun();
        }
        else
        {
          teleprompterButton_OnStop();
        }
      }
      else
      {
        // No part: the file name is cleared, the play button disabled and the selector emptied
        // with SelectedNumber -1.
        SetFileName(false, false, true);
        numberSelector1.RangeStart = 0;
        numberSelector1.RangeEnd = 0;
        numberSelector1.SelectedNumber = -1;
        m_orderToPrepare = 0;

        lblVideoPart.Text = rtxVideoPartNotes.Text = String.Empty;
      }
      seekTrackBar.Enabled = AppPartAvailable;

      // No video source active: picture mode; when the part has no tmp WMV, Bildprüfung checks for
      // its JPG.
      if (MainForm.MenuVideoQuelle.Enabled == false || MainForm.MenuVideoQuelle.MenuItems[0].Checked == true)
      {
        string bildLadertmp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
        if (!System.IO.File.Exists(bildLadertmp + m_currentApp + ".wmv"))
        {
          Bildprüfung();
        }

        // Without a picture the record button stays disabled and picture mode is not switched on
        // here.
        if (bild_geladen == false)
        {
          btnAufnahme.Enabled = false;
          return;
        }
        else
          btnAufnahme.Enabled = true;
        bild_variante = true;
      }
    }

    /// <summary>
    /// Checks whether a picture exists for the current part and shows a placeholder image when it
    /// does not.
    /// </summary>
    public void Bildprüfung()
    {
      // Reset first, so the flag reflects only this check.
      bild_geladen = false;
      if (m_currentApp != null)
      {
        ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
        // Only RecordType 0 parts take a picture; an existing tmp JPG enables recording.
        if (l_part.RecordType == 0)
        {
          string l_nocam = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + "nocam.gif";
          string l_bild;
          if (UserProfileColl.Current != null)
          {
            l_bild = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".jpg";

            if (System.IO.File.Exists(l_bild))
            {
              bild_geladen = true;
              btnAufnahme.Enabled = true;
            }
            else if (System.IO.File.Exists(l_nocam))
            {
              System.Drawing.Image noCamBild = System.Drawing.Image.FromFile(l_nocam);
              panelVideo.BackgroundImage = noCamBild;
              panelVideo.BackgroundImageLayout = ImageLayout.Center;
              cmdBildLaden.Enabled = true;
              btnAufnahme.Enabled = false;
            }
          }
          else if (System.IO.File.Exists(l_nocam))  
          {
            System.Drawing.Image noCamBild = System.Drawing.Image.FromFile(l_nocam);

            panelVideo.BackgroundImage = noCamBild;
            panelVideo.BackgroundImageLayout = ImageLayout.Center;
            cmdBildLaden.Enabled = true;
            btnAufnahme.Enabled = false;
          }
        }
        // RecordType 2 parts get an empty panel background.
        if (l_part.RecordType == 2)
        {
          panelVideo.BackgroundImage = null;
        }
      }
    }
    /// <summary>   Sets the name of the file.  </summary>
    /// <param name="SetFileName">      True if set file name. </param>
    /// <param name="forcePreview">     True to force preview. </param>
    /// <param name="activatePlaybutton">   True to activate playbutton. </param>
    public void SetFileName(bool SetFileName, bool forcePreview, bool activatePlaybutton)
    {
      // SetFileName false clears the capture's file and disables playback; otherwise the part's
      // recording decides between live preview and file preview.
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
      if (SetFileName == false)
      {
        l_directXCapture.FileName = null;
        btnWiedergabe.Enabled = false;
        return;
      }

      // Record directory plus part name without extension, e.g. "D:\rec\" and "Intro" give
      // "D:\rec\Intro", checked below as "D:\rec\Intro.wmv".
      string l_fileName = UserProfileColl.Current.WorkingDir.RecordDirectory + m_currentApp;

      try
      {
        bool l_fileExists = false;
        l_fileExists = File.Exists(l_fileName + ".wmv");

        // When asked, the play button follows whether the recording exists.
        if (activatePlaybutton)
        {
          btnWiedergabe.Enabled = l_fileExists;
        }

        // No recording, or a forced preview: a running file preview is stopped and capture
        // re-initialized before the live preview is attached.
        if (l_fileExists == false || forcePreview == true)
        {
          if (m_currentMediaStatus == MediaStatus.FilePreview)
          {
            l_directXCapture.Stop();
            m_currentMediaStatus = MediaStatus.Stopped;
            UpdateStatusBar();

            while (l_directXCapture.DXcapture.Stopped == false)
            {
              Thread.Sleep(1);
            }

            l_directXCapture.InitializeCapture();
          }
          // The preview window is attached only when not already in live preview, so repeated
          // calls do not attach it twice.
          if (m_currentMediaStatus != MediaStatus.Preview)
          {
            l_directXCapture.DXcapture.PreviewWindow = panelVideo;
            l_directXCapture.CurrentStatus = DirectXCapture.MediaStatus.READY;
            m_currentMediaStatus = MediaStatus.Preview;
          }
          btnAufnahme.State = RunStopButtonStates.Run;
        }//if (l_fileExists == false || forcePreview == true)
        else
        {
          // A recording exists: it is reloaded only when a different file is loaded or the capture
          // is still READY in live mode; otherwise just the preview window is detached.
          if ((l_directXCapture.FileName != l_fileName + ".wmv") || (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.READY))
          {
            if (l_directXCapture.DXReady)
            {
              // A paused graph is not stopped first.
              if (l_directXCapture.CurrentStatus != DirectXCapture.MediaStatus.PAUSED)
              {
                l_directXCapture.Stop();
                while (l_directXCapture.DXcapture.Stopped == false)
                {
                  Thread.Sleep(1);
                }
              }
              ClosePreviewWindow();
            }
            l_directXCapture.FileName = l_fileName;
            l_directXCapture.FilePreview(panelVideo.Handle, panelVideo.ClientRectangle, this.Handle, true);
          }
          else
          {
            ClosePreviewWindow();
          }
          // Picture mode shows the record button in its Stop state; camera mode shows it as Run.
          if (bild_variante == true)
          {
            btnAufnahme.State = RunStopButtonStates.Stop;
          }
          else
            btnAufnahme.State = RunStopButtonStates.Run;
          m_currentMediaStatus = MediaStatus.FilePreview;
          // DoEvents lets the preview render before SeekTrackBar_SetValue reads its positions.
          Application.DoEvents();
        }

        SeekTrackBar_SetValue();
      }//try
      catch (DeviceAlreadyInUseException)
      {
        l_directXCapture.FileName = null;
        ErrorMessages.Show_NoVideoOrAudio(LanguageResources.GetString("DeviceMassage.11"));
        btnAufnahme.State = RunStopButtonStates.Run;
      }
      catch (Exception)
      {
        l_directXCapture.FileName = null;
        ErrorMessages.Show_NoVideoOrAudio(LanguageResources.GetString("DeviceMassage.02"));
      }
      finally
      {
        // The preview window remembered by ClosePreviewWindow is released here on every path.
        if (m_oldPreviewWindow != null)
        {
          m_oldPreviewWindow = null;
        }
        

      }
    }

    /// <summary>   Refreshes the value of the seek track.  </summary>
    public void SeekTrackBar_SetValue()
    {
      // The track bar counts frames: a position in seconds times the frame rate.
      DirectXCapture l_dxCapture = DirectXCapture.GetInstance;
      bool l_seekTrackBarEnabled = (l_dxCapture.MediaPosition != null);
      seekTrackBar.Enabled = l_seekTrackBarEnabled;
      // Without a media position there is nothing to seek, so the bar is disabled with Maximum 0.
      if (l_seekTrackBarEnabled == false)
      {
        {
          seekTrackBar.Enabled = false;
          seekTrackBar.Maximum = 0;
        }
      }
      else
      {
        l_dxCapture.MediaPosition.get_StopTime(out m_stopTime);

        l_dxCapture.MediaPosition.get_CurrentPosition(out m_currentPosition);

        // The image button being visible or "(None)" being the checked video source switches
        // picture mode on.
        if (cmdBildLaden.Visible == true || MainForm.MenuVideoQuelle.MenuItems[0].Checked)
        { bild_variante = true; }
        if (bild_variante == true)
        {
          // Picture mode uses a fixed 25 frames per second, the rate the encoder frame count is
          // built with.
          double l_fps = 25;  
          // With no stop time the length comes from the "mm:ss" timer label, e.g. "01:30" gives 90
          // seconds and Maximum 90 * 25 = 2250.
          if (m_stopTime == 0)
          {
            string[] l_label = lblTimerState.Text.Split(':');
            double l_timerDuration = Convert.ToDouble(l_label[0]) * 60 + Convert.ToDouble(l_label[1]);
            m_PosCalc = new CalcMediaPosition((int)Math.Round(l_timerDuration, 0));
            seekTrackBar.Maximum = (int)Math.Round((m_PosCalc.Minute * 60 + m_PosCalc.Second) * l_fps, 0);
          }
          else
          {
            seekTrackBar.Maximum = (int)Math.Round(m_stopTime * l_fps, 0);
          }
          seekTrackBar.Value = (int)Math.Round(m_currentPosition * l_fps, 0);
          // At the start of a clip at least 2 seconds long (50 frames) the preview jumps to the
          // 2-second mark; MediaPosition takes seconds.
          if (seekTrackBar.Value == 0 && seekTrackBar.Maximum >= l_fps * 2)
          {
            l_dxCapture.MediaPosition.put_CurrentPosition(2);
          }
          // The tick spacing equals the clip length in seconds, which gives about 25 ticks across
          // the bar, e.g. Maximum 250 gives a tick every 10 frames.
          seekTrackBar.TickFrequency = (int)Math.Round(seekTrackBar.Maximum / l_fps, 0);
          btnAufnahme.State = RunStopButtonStates.Stop;
          return;
        }
        // Camera mode uses the capture's real frame rate for both the range and the value.
        seekTrackBar.Maximum = (int)Math.Round(m_stopTime * l_dxCapture.DXcapture.FrameRate, 0);
        seekTrackBar.Value = (int)Math.Round(m_currentPosition * l_dxCapture.DXcapture.FrameRate, 0);
        if (seekTrackBar.Value == 0 && seekTrackBar.Maximum >= 50)
        {
          l_dxCapture.MediaPosition.put_CurrentPosition(2);
        }
        seekTrackBar.TickFrequency = (int)Math.Round(seekTrackBar.Maximum / l_dxCapture.DXcapture.FrameRate, 0);

      }
    }

    /// <summary>   Seek track bar scroll.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void seekTrackBar_Scroll(object sender, EventArgs e)
    {
      // Converts the bar's frame value back to seconds and seeks there.
      DirectXCapture l_dxCapture = DirectXCapture.GetInstance;

      if (l_dxCapture.MediaPosition == null)
      {
        return;
      }
      double l_currentPosition = 0;
      // An empty video source menu also means picture mode.
      if (MainForm.MenuVideoQuelle.MenuItems.Count == 0)

      { bild_variante = true; }
      if (bild_variante == true)
      {
        double l_fps = 25;
        // For example, value 125 at 25 frames per second seeks to 5 seconds.
        l_currentPosition = seekTrackBar.Value / l_fps;
      }
      else
      {
        l_currentPosition = seekTrackBar.Value / l_dxCapture.DXcapture.FrameRate;
      }
      // When stopped, StopWhenReady after the seek makes the graph render the frame at the new
      // position before stopping again.
      if (l_dxCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
      {
        l_dxCapture.MediaPosition.put_CurrentPosition(l_currentPosition);
        l_dxCapture.MediaControl.StopWhenReady();
        UpdateStatusBar();
      }
      else
      {
        l_dxCapture.MediaPosition.put_CurrentPosition(l_currentPosition);
      }
    }

    /// <summary>   Seek track bar mouse enter.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void seekTrackBar_MouseEnter(object sender, EventArgs e)
    {
      // While the mouse is over the bar, the FilePreview status shows the current position instead
      // of the total length.
      m_seekTrackBarFocus = true;
      UpdateStatusBar();
    }

    /// <summary>   Seek track bar mouse leave.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void seekTrackBar_MouseLeave(object sender, EventArgs e)
    {
      m_seekTrackBarFocus = false;
      UpdateStatusBar();
    }
    #endregion
    #region teleprompter events

    /// <summary>
    /// Keeps the codec-error text in HandleDirectXError to once per control.
    /// </summary>
    private bool m_codecMessageDisplayed;
    /// <summary>
    /// Name of the current part and key into the profile's AppCollection.Files; null means no part
    /// is selected.
    /// </summary>
    private string m_currentApp;

    private bool m_seekTrackBarFocus;

    /// <summary>   Tele prompter button on run. </summary>
    private void teleprompterButton_OnRun()
    {   
      // The teleprompter is opened and its control box shown; the preference is saved only for
      // user actions, not during a programmatic close.
      OpenTeleprompter();
      m_teleprompterForm.ControlBox = true;

      if (teleprompterClosing == false)
      {
        UserProfileColl.Current.Info.DisplayTeleprompter = true;
        UserProfileColl.Current.Save();
      }
    }

    /// <summary>   Tele prompter button on stop. </summary>
    private void teleprompterButton_OnStop()
    {
      // Pending messages are processed before the form is closed.
      Application.DoEvents();
      CloseTeleprompter();

      if (teleprompterClosing == false)
      {
        UserProfileColl.Current.Info.DisplayTeleprompter = false;
        UserProfileColl.Current.Save();
      }
    }

    /// <summary>   Opens the teleprompter. </summary>
    private void OpenTeleprompter()
    {
      // A new form is built only when none exists or the old one was disposed; otherwise the
      // existing one is reset and gets the current part's notes.
      if (m_teleprompterForm == null || m_teleprompterForm.IsDisposed)
      {
        // Blocks saveTeleprompterSettings until BrowserReady has applied the stored settings, so a
        // form that is only partly set up never overwrites them.
        m_initTeleprompter = true;

        m_teleprompterForm = new TeleprompterForm(UserProfileColl.ProfilesPath);
        m_teleprompterForm.BrowserReady += new BrowserReadyEventHandler(m_teleprompterForm_BrowserReady);
        m_teleprompterForm.TeleprompterModeChanging += new TeleprompterModeChangingEventHandler(m_teleprompterForm_TeleprompterModeChanging);
        m_teleprompterForm.TeleprompterModeChanged += new TeleprompterModeChangedEventHandler(m_teleprompterForm_TeleprompterModeChanged);
        m_teleprompterForm.SizeChanged += new EventHandler(m_teleprompterForm_SizeChanged);
        m_teleprompterForm.LocationChanged += new EventHandler(m_teleprompterForm_LocationChanged);
        m_teleprompterForm.Closing += new System.ComponentModel.CancelEventHandler(m_teleprompterForm_Closing);
        m_teleprompterForm.Closed += new EventHandler(m_teleprompterForm_Closed);

        // The main form's ExitSizeMove is hooked so the two forms stay aligned; CloseTeleprompter
        // removes this subscription.
        MainForm l_mainForm = MainForm.GetInstance;
        l_mainForm.ExitSizeMove += new EventHandler(mainForm_ExitSizeMove);

        // As an owned form the teleprompter stays above the main form and is minimized with it.
        m_teleprompterForm.Owner = l_mainForm;
        m_teleprompterForm.Show();
      }
      else
      {
        // This path reads the current part without a null check, so it needs m_currentApp to be
        // set.
        m_teleprompterForm.Reset();
        ApplicationPart l_appPart = UserProfileColl.Current.AppCollection.Files[m_currentApp];
        m_teleprompterForm.ContentText = l_appPart.Notes;
      }
    }

    /// <summary>   Closes the teleprompter. </summary>
    private void CloseTeleprompter()
    {
      // Reentrancy guard: Close raises events whose handlers could call this again.
      if (teleprompterClosing)
      {
        return;
      }

      if (m_teleprompterForm != null && m_teleprompterForm.IsDisposed == false)
      {
        // Set before Close so the Closed handler and the button handlers leave the button state
        // and the stored preference alone.
        teleprompterClosing = true;

        MainForm.GetInstance.ExitSizeMove -= new EventHandler(mainForm_ExitSizeMove);

        // Close raises Closing, which saves settings, and Closed, while the handlers are still
        // attached; the remaining handlers are removed afterwards and the form disposed.
        m_teleprompterForm.Close();
        m_teleprompterForm.BrowserReady -= new BrowserReadyEventHandler(m_teleprompterForm_BrowserReady);
        m_teleprompterForm.TeleprompterModeChanging -= new TeleprompterModeChangingEventHandler(m_teleprompterForm_TeleprompterModeChanging);
        m_teleprompterForm.TeleprompterModeChanged -= new TeleprompterModeChangedEventHandler(m_teleprompterForm_TeleprompterModeChanged);
        m_teleprompterForm.Closed -= new EventHandler(m_teleprompterForm_Closed);

        m_teleprompterForm.Dispose();
        m_teleprompterForm = null;

        teleprompterClosing = false;
      }
    }

    /// <summary>   Teleprompter form browser ready.   </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void m_teleprompterForm_BrowserReady(object sender, EventArgs e)
    {
      // Applies the profile's saved mode, font, colours and scroll speed once the browser content
      // is ready.
      TeleprompterSettings l_teleprompterSettings = UserProfileColl.Current.Info.TeleprompterSettings;
      m_teleprompterForm.Mode = l_teleprompterSettings.Mode;
      m_teleprompterForm.FontSize = l_teleprompterSettings.FontSize;
      m_teleprompterForm.ContentForeColor = l_teleprompterSettings.ContentForeColor;
      m_teleprompterForm.ContentBackColor = l_teleprompterSettings.ContentBackColor;

      m_teleprompterForm.ScrollSpeed = l_teleprompterSettings.ScrollSpeed;

      // Develop mode keeps its own geometry; the saved size is restored only in Size mode and the
      // location only when one was saved.
      if (m_teleprompterForm.Mode != TeleprompterMode.Develop)
      {
        if (m_teleprompterForm.Mode == TeleprompterMode.Size && l_teleprompterSettings.FormSize != Size.Empty)
        {
          m_teleprompterForm.Size = l_teleprompterSettings.FormSize;
        }
        if (l_teleprompterSettings.FormLocation != Point.Empty)
        {
          m_teleprompterForm.Location = l_teleprompterSettings.FormLocation;
        }
      }
      // The current part's notes become the prompter text.
      if (m_currentApp != null)
      {
        ApplicationPart l_appPart = UserProfileColl.Current.AppCollection.Files[m_currentApp];
        m_teleprompterForm.ContentText = l_appPart.Notes; 
      }

      m_teleprompterForm.DisplayHighlighter = l_teleprompterSettings.DisplayHighlighter;

      // Saving is allowed again from here on.
      m_initTeleprompter = false;
    }
    /// <summary>   Teleprompter form teleprompter mode changing.    </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Teleprompter mode changing event information.   </param>
    private void m_teleprompterForm_TeleprompterModeChanging(object sender, TeleprompterModeChangingEventArgs e)
    {
      // Saves or restores the form's geometry around a mode change.
      TeleprompterSettings l_teleprompterSettings = UserProfileColl.Current.Info.TeleprompterSettings;

      // Entering Develop saves the current size and location, when placed, so leaving Develop can
      // put them back.
      if (e.NewMode == TeleprompterMode.Develop)
      {
        if (m_teleprompterForm.Location != Point.Empty)
        {
          l_teleprompterSettings.FormSize = m_teleprompterForm.Size;
          l_teleprompterSettings.FormLocation = m_teleprompterForm.Location;
          UserProfileColl.Current.Save();
        }

        return;
      }
      else if (e.NewMode == TeleprompterMode.Normal && e.PreviousMode != TeleprompterMode.Develop)
      {
        if (m_teleprompterForm.Location == Point.Empty)
        {
          e.NewLocation = l_teleprompterSettings.FormLocation;
          return;
        }

        e.NewLocation = m_teleprompterForm.Location;

        l_teleprompterSettings.FormSize = m_teleprompterForm.Size;
        l_teleprompterSettings.FormLocation = m_teleprompterForm.Location;
        UserProfileColl.Current.Save();
      }
      else
      {
        // Normal to Size saves the location; any other remaining change, such as Develop to
        // Normal, restores the saved size; all of them restore the saved location.
        if (e.PreviousMode == TeleprompterMode.Normal && e.NewMode == TeleprompterMode.Size)
        {
          l_teleprompterSettings.FormLocation = m_teleprompterForm.Location;
          UserProfileColl.Current.Save();
        }
        else
        {
          e.NewSize = l_teleprompterSettings.FormSize;
        }
        e.NewLocation = l_teleprompterSettings.FormLocation;
      }
    }

    /// <summary>   Teleprompter form teleprompter mode changed.    </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Teleprompter mode changed event information.   </param>
    private void m_teleprompterForm_TeleprompterModeChanged(object sender, TeleprompterModeChangedEventArgs e)
    {
      // Every geometry change of either form runs the alignment; alignTeleprompter guards itself
      // against reentrancy.
      alignTeleprompter();
    }

    /// <summary>   Teleprompter form size changed. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void m_teleprompterForm_SizeChanged(object sender, EventArgs e)
    {
      alignTeleprompter();
    }

    /// <summary>   Teleprompter form location changed. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void m_teleprompterForm_LocationChanged(object sender, EventArgs e)
    {
      alignTeleprompter();
    }

    /// <summary>   Main form exit size move. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void mainForm_ExitSizeMove(object sender, EventArgs e)
    {
      alignTeleprompter();
    }

    /// <summary>   Teleprompter form closing. </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Cancel event information.   </param>
    private void m_teleprompterForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Settings are saved as the form closes, except during initialization.
      saveTeleprompterSettings();
    }

    /// <summary>   Teleprompter form closed.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void m_teleprompterForm_Closed(object sender, EventArgs e)
    {
      // Only a close started by the user (not by CloseTeleprompter) puts the button into its Stop
      // state.
      if (teleprompterClosing == false)
      {
        teleprompterButton.State = RunStopButtonStates.Stop;
      }
    }

    /// <summary>   Aligns the teleprompter and the main form. </summary>
    private void alignTeleprompter()
    {
      // Skips while aligning, without a form, or during a mode change, because the form's geometry
      // is then still in flux.
      if (teleprompterResizing || m_teleprompterForm == null || m_teleprompterForm.ModeChanging)
      {
        return;
      }
      teleprompterResizing = true;

      Rectangle l_teleprompterBounds = m_teleprompterForm.Bounds;
      Rectangle l_screenRec = Screen.PrimaryScreen.WorkingArea;

      // When the two heights add up exactly to the working-area height, the forms already fill the
      // screen and nothing moves.
      if (MainForm.GetInstance.Height + m_teleprompterForm.Height == l_screenRec.Height)
      {
        teleprompterResizing = false;
        return;
      }
      MainForm l_mainForm = MainForm.GetInstance;

      l_mainForm.SuspendLayout();
      m_teleprompterForm.SuspendLayout();

      // If the main form fits below the prompter, it is moved there when it starts above the
      // screen or when its bounds and the prompter's touch at a corner.
      if (l_teleprompterBounds.Bottom + l_mainForm.Height <= l_screenRec.Height)
      {
        if (l_mainForm.Top < 0)
        {
          l_mainForm.Top = l_teleprompterBounds.Bottom;
        }
        else if (m_teleprompterForm.Mode == TeleprompterMode.Develop)
        {
          ContainsRectangle(l_mainForm, l_teleprompterBounds, l_teleprompterBounds, l_mainForm.Bounds);
        }
        else
        {
          // Outside Develop mode the corner test runs in both directions, main form in prompter
          // and prompter in main form.
          ContainsRectangle(l_mainForm, l_teleprompterBounds, l_mainForm.Bounds, l_teleprompterBounds);
          ContainsRectangle(l_mainForm, l_teleprompterBounds, l_teleprompterBounds, l_mainForm.Bounds);
        }
      }
      // Outside Normal mode a main form reaching the working-area height is pinned to the bottom
      // and the prompter's maximum height limited to the space left, e.g. 1040 - 600 - 0 = 440.
      if (m_teleprompterForm.Mode != TeleprompterMode.Normal)
      {
        if (l_mainForm.Bottom >= l_screenRec.Height)
        {
          l_mainForm.Top = l_screenRec.Height - l_mainForm.Height;
          Size l_size = m_teleprompterForm.MaximumSize;
          l_size.Width = l_screenRec.Width;
          l_size.Height = l_screenRec.Height - l_mainForm.Height - m_teleprompterForm.Top;
          // The limit is applied only when it is not below the prompter's minimum height.
          if (l_size.Height >= m_teleprompterForm.MinimumSize.Height)
          {
            m_teleprompterForm.MaximumSize = l_size;
          }

        }
        else
        {
          // Size.Empty removes the maximum-size limit when the main form no longer reaches the
          // bottom.
          m_teleprompterForm.MaximumSize = Size.Empty;
        }

      }

      l_mainForm.ResumeLayout();
      m_teleprompterForm.ResumeLayout();

      // The guard is released on the normal path; the early return above releases it as well.
      teleprompterResizing = false;
    }

    /// <summary>   Contains rectangle.  </summary>
    /// <param name="norveBex">            The main programm NorveBex. </param>
    /// <param name="prompterBounds">   The prompter bounds. </param>
    /// <param name="ownerRectangle">   The owner rectangle. </param>
    /// <param name="targetRectangle">  The target rectangle.   </param>
    private static void ContainsRectangle(MainForm norveBex, Rectangle prompterBounds, Rectangle ownerRectangle, Rectangle targetRectangle)
    {
      // True when any corner of the target lies inside the owner; Rectangle.Contains excludes the
      // right and bottom edges, so forms that only touch edge to edge do not count.
      bool displaysVerticalDividerPossible =
          ownerRectangle.Contains(targetRectangle.Left, targetRectangle.Top) ||
          ownerRectangle.Contains(targetRectangle.Left, targetRectangle.Bottom) ||
          ownerRectangle.Contains(targetRectangle.Right, targetRectangle.Bottom) ||
          ownerRectangle.Contains(targetRectangle.Right, targetRectangle.Top);

      if (displaysVerticalDividerPossible)
      {
        // Moves the main form so its top sits at the prompter's bottom edge.
        norveBex.Top = prompterBounds.Bottom;
      }
    }

    /// <summary>   Saves the teleprompter settings. </summary>
    private void saveTeleprompterSettings()
    {
      // Skipped during initialization so defaults do not overwrite the stored settings.
      if (m_initTeleprompter)
      {
        return;
      }
      TeleprompterSettings l_teleprompterSettings = UserProfileColl.Current.Info.TeleprompterSettings;
      l_teleprompterSettings.DisplayHighlighter = m_teleprompterForm.DisplayHighlighter;
      l_teleprompterSettings.Mode = m_teleprompterForm.Mode;
      l_teleprompterSettings.FontSize = m_teleprompterForm.FontSize;
      l_teleprompterSettings.ContentForeColor = m_teleprompterForm.ContentForeColor;
      l_teleprompterSettings.ContentBackColor = m_teleprompterForm.ContentBackColor;
      l_teleprompterSettings.ScrollSpeed = m_teleprompterForm.ScrollSpeed;
      // Develop mode saves appearance only; Size mode also saves the size, and the other
      // non-Develop modes save just the location.
      if (m_teleprompterForm.Mode != TeleprompterMode.Develop)
      {
        if (m_teleprompterForm.Mode == TeleprompterMode.Size)
        {
          l_teleprompterSettings.FormSize = m_teleprompterForm.Size;
        }
        l_teleprompterSettings.FormLocation = m_teleprompterForm.Location;
      }
      UserProfileColl.Current.Save();
    }
    #endregion
    #region record events

    /// <summary>   Button capture run. </summary>
    private void btnAufnahme_OnRun()
    {
      // Runs Menüausblendung first so the picture controls match the current part before recording
      // starts.
      Menüausblendung();
      // Picture loading is disabled while a picture-mode recording is set up.
      if (bild_variante == true)
      {
        cmdBildLaden.Enabled = false;
      }
      DirectXCapture l_dxCapture = DirectXCapture.GetInstance;
      // Without a ready capture graph, recording may go on only with "(None)" as video and a real
      // audio device, because picture mode records through DirectSound.
      if (l_dxCapture.DXReady == false)
      {
        if (!(MainForm.MenuVideoQuelle.MenuItems[0].Checked && MainForm.MenuAudioQuelle.MenuItems.Count > 1))
        {
          ErrorMessages.Show_NoVideoOrAudio(LanguageResources.GetString("DeviceMassage.03"));

          return;
        }
      }
      // Below Constants.MINIMUM_DISK_SPACE free bytes recording is refused and the button is put
      // back to its idle state for the mode.
      long l_bytesFree = UserProfileColl.Current.WorkingDir.WorkingDriveSpace;
      if (l_bytesFree < Constants.MINIMUM_DISK_SPACE)
      {
        ErrorMessages.Show_LowDiskSpaceError(WorkingDirectories.RootDriveLetter.ToUpper());
        if (bild_variante)
        {
          btnAufnahme.State = RunStopButtonStates.Stop;
          return;
        }
        btnAufnahme.State = RunStopButtonStates.Run;
        return;
      }
      try
      {
        // Picture mode: an existing tmp WMV needs confirmation; yes deletes it and the resume FLV,
        // no restores the button and stops.
        if (bild_variante)
        {

          if (UserProfileColl.Current != null)
          {
            string l_video;
            l_video = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".wmv";
            if (System.IO.File.Exists(l_video))
            {
              DialogResult OverwriteVideo = MessageBox.Show(LanguageResources.GetString("Video_Überschreiben"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              if (OverwriteVideo == DialogResult.Yes)
              {
                System.IO.File.Delete(l_video);
                fileDeleted = true;
                string l_flv;
                l_flv = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar + "flv" + Path.DirectorySeparatorChar + m_currentApp + ".flv";

                if (System.IO.File.Exists(l_flv))
                {
                  System.IO.File.Delete(l_flv);
                }
              }
              else
              {
                btnAufnahme.State = RunStopButtonStates.Stop;
                cmdBildLaden.Enabled = true;         
                return;


              }
            }
          }

          // PCM 44100 Hz, 16 bit, mono: BlockAlign = 1 * (16 / 8) = 2 and AverageBytesPerSecond =
          // 2 * 44100 = 88200.
          m_currentMediaStatus = MediaStatus.CountDown;
          InputFormat.SamplesPerSecond = 44100;
          InputFormat.BitsPerSample = 16;
          InputFormat.Channels = 1;
          InputFormat.BlockAlign = (short)(InputFormat.Channels * (InputFormat.BitsPerSample / 8));
          InputFormat.AverageBytesPerSecond = InputFormat.BlockAlign * InputFormat.SamplesPerSecond;
          // Creates the WAV and its header, then sets up the DirectSound device and buffer; Record
          // starts that buffer only after the countdown.
          WaveFileSpeichern();
          RecordBool = true;
          StartOrStopRecord(RecordBool);
          btnStop.Enabled = true;
          von_aufnahme = true;
        }
        else
        {
          // Camera mode: in live preview the target becomes record directory plus part name.
          if (m_currentMediaStatus == MediaStatus.Preview)
          {
            l_dxCapture.FileName = UserProfileColl.Current.WorkingDir.RecordDirectory + m_currentApp;
          }

          // An existing recording must be confirmed: parts with an ID or already uploaded go
          // through the script tab's upload hint, the others through a localized yes/no question.
          if (File.Exists(Path.GetFullPath(l_dxCapture.FileName)))
          {
            ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
            DialogResult l_overWriteResult;
            if (l_part.ID > 0 || l_part.Uploaded)
            {
              l_overWriteResult = script.CheckForUploadHint(m_currentApp);
            }
            else
            {
              string[] lines = LanguageResources.GetString("CreateVideo.01").Split('|');
              l_overWriteResult = ErrorMessages.Show_MsgBoxQuestion(lines[0] + Environment.NewLine + lines[1], lines[2]);
            }

            if (l_overWriteResult != DialogResult.Yes)
            {
              btnAufnahme.State = RunStopButtonStates.Run;
              return;
            }

            TemplateControl.ClosePreviewWindow();

            //Vorheriges FLV löschen
            string l_oldFileName_flv = UserProfileColl.Current.WorkingDir.OutputDirectory + m_currentApp + ".flv";
            // The old FLV is removed through the profile; if that fails, recording is cancelled.
            if (File.Exists(l_oldFileName_flv))
            {
              if (UserProfileColl.Current.DeleteFile(l_oldFileName_flv, m_currentApp) == false)
              {
                btnAufnahme.State = RunStopButtonStates.Run;

                return;
              }
            }
            
            //Vorheriges JPG löschen
            string l_oldFileName_jpg = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar + m_currentApp + ".jpg";

            if (System.IO.File.Exists(l_oldFileName_jpg))
            { 
                // Attributes are reset to Normal first because File.Delete refuses read-only
                // files.
                FileInfo l_jpgFile = new FileInfo(l_oldFileName_jpg);
                l_jpgFile.Attributes = FileAttributes.Normal;
                System.IO.File.Delete(l_oldFileName_jpg);
            }



          }
        }
         
        // The countdown starts at 3 with the matching "CountDown_3" image over the video.
        m_countDownCount = 3;
        panelCountDown.BackgroundImage = PictureResources.Manager.GetBitmap("CountDown_" + (int)m_countDownCount);

        panelCountDown.Visible = true;
        panelCountDown.BringToFront();
        // Selector, seek bar, play and record stay locked until recording ends or the countdown is
        // cancelled.
        this.numberSelector1.Enabled = false;
        seekTrackBar.Enabled = false;
        seekTrackBar.Maximum = 0;
        btnWiedergabe.Enabled = false;
        btnAufnahme.Enabled = false;

        // DoEvents paints the countdown overlay before the slower steps that follow.
        Application.DoEvents();

        UserProfileColl.Current.Save();

        // A stopped file preview is stopped fully before the file is replaced.
        if (l_dxCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
        {
          l_dxCapture.Stop();
          m_currentMediaStatus = MediaStatus.Stopped;
          UpdateStatusBar();
          while (l_dxCapture.DXcapture.Stopped == false)
          {
            Thread.Sleep(1);
          }
        }

        ClosePreviewWindow();


        // Camera mode: an existing file is deleted through the profile with capture closed, then
        // capture is re-initialized; no file counts as deleted.
        if (!bild_variante)
        {
          if (System.IO.File.Exists(l_dxCapture.FileName))
          {
            l_dxCapture.CloseCapture();
            fileDeleted = UserProfileColl.Current.DeleteFile(l_dxCapture.FileName, m_currentApp);
            l_dxCapture.InitializeCapture();
          }
          else
          {
            fileDeleted = true;
          }
        }

        // Picture mode always continues to the countdown.
        if (bild_variante == true)
         {
          fileDeleted = true;
          if (fileDeleted)
          {
            m_currentMediaStatus = MediaStatus.CountDown;
          }
        }
         
         
         else if (fileDeleted == false || l_dxCapture.Cue(panelVideo) == false)
        {
          panelCountDown.Visible = false;
          this.numberSelector1.Enabled = true;
          btnAufnahme.Enabled = l_dxCapture.DXReady;
          l_dxCapture.InitializeCapture();
          SetFileName(true, false, true);
        }
        else
        {
          m_currentMediaStatus = MediaStatus.CountDown;
        }

        // The other tab pages are disabled during countdown and recording; btnStop_Click enables
        // them again.
        MainForm.DeOrActivateTabPages(false, Parent);
        if (m_teleprompterForm != null && !m_teleprompterForm.IsDisposed)
        {
          m_teleprompterForm.Reset();
        }
        teleprompterButton.Enabled = false;
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
        btnAufnahme.State = RunStopButtonStates.Run;
      }
      finally
      {
        if (m_oldPreviewWindow != null)
        {
          m_oldPreviewWindow = null;
        }

      }
    }

    /// <summary>   Button capture stop. </summary>
    private void btnAufnahme_OnStop()
    {
      // Stopping the record button forces a live preview; unless that ends in Preview, the button
      // stays in its Stop state and the teleprompter is not reset.
      Menüausblendung();
      SetFileName(true, true, true);

      if (m_currentMediaStatus != MediaStatus.Preview)
      {
        btnAufnahme.State = RunStopButtonStates.Stop;
        return;
      }
      else if (bild_variante == true)
      {
        btnAufnahme.State = RunStopButtonStates.Stop;
      }
      else
      {
        btnAufnahme.State = RunStopButtonStates.Run;
      }

      if (m_teleprompterForm != null && !m_teleprompterForm.IsDisposed)
      {
        m_teleprompterForm.Reset();
      }
    }

    #region private members

    /// <summary>   Raises the countdown finished event.    </summary>
    protected virtual void OnCountdownFinished()
    {
      // The constructor always subscribes Record, so the delegate is never null here.
      CountdownFinished();
    }

    /// <summary>   Record. </summary>
    private void Record()
    {
      // Picture mode starts the looping DirectSound capture buffer just before the graph records.
      if (bild_variante == true && RecordBool == true)
      {
        applicationBuffer.Start(true);
      }

      try
      {
        DirectXCapture l_dxCapture = DirectXCapture.GetInstance;
        
        // Only a successful Record hides the overlay, starts the prompter and marks the part as
        // freshly recorded; a failure stops the capture.
        if (l_dxCapture.Record())
        {
          panelCountDown.Visible = false;

          if (m_teleprompterForm != null)
          {
            m_teleprompterForm.Run();
          }

          m_currentMediaStatus = MediaStatus.Record;
          // The main form stays on top while recording; btnStop_Click and OnClipCompleted switch
          // that off.
          MainForm.TopMost = true;
          ApplicationPart l_appPart = UserProfileColl.Current.AppCollection.Files[m_currentApp];

          // Offline parts lose their ID, and size, length and upload, compress and online flags
          // are cleared because the recording replaces the old content.
          if (l_appPart.Online == false)
          {
            l_appPart.ID = 0;
          }

          l_appPart.Bytes = l_appPart.Length = 0;
          l_appPart.Uploaded = l_appPart.Compressed = l_appPart.Online = false;
          btnStop.Enabled = true;

          MainForm.RefreshDebugWindow();
        }
        else
        {
          l_dxCapture.Stop();
        }
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
    }

    public void StopRecording()
    {
      // Lets other code stop recording through the stop button's click path.
      btnStop.PerformClick();
    }
    /// <summary>   Button stop click.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void btnStop_Click(System.Object sender, System.EventArgs e)
    {
      if (m_teleprompterForm != null)
      {
        m_teleprompterForm.Stop();
      }
      MainForm.TopMost = false;
      // Stays false unless a recording or playback is actually stopped below.
      m_performCue = false;
      btnStop.Enabled = false;
      m_currentMediaStatus = MediaStatus.Stopped;
      UpdateStatusBar();
      Application.DoEvents();
      // Resetting the start time makes the next recording's timer start from zero.
      m_recordStartTime = new DateTime();
      DirectXCapture l_dxCapture = DirectXCapture.GetInstance;
      ApplicationPart l_appPart = UserProfileColl.Current.AppCollection.Files[m_currentApp];
      try
      {
        if (l_dxCapture.DXReady)
        {
          // Only a recording or playing graph is stopped; after a picture-mode recording the
          // DirectSound capture stops, the WAV header is finalized and the encoder builds the WMV.
          if (l_dxCapture.CurrentStatus == DirectXCapture.MediaStatus.RECORDING || l_dxCapture.CurrentStatus == DirectXCapture.MediaStatus.PLAYING)
          {
            l_dxCapture.Stop();
            if (bild_variante == true && von_aufnahme == true)
            {
              RecordBool = false;
              StartOrStopRecord(RecordBool);
              CreateFLV_with_JPG_and_WAV();
            }
            ClosePreviewWindow();
            l_dxCapture.InitializeCapture();
            m_performCue = true;
          }
        }
        // Picture mode forces a live preview and sets the button state the same way as
        // btnAufnahme_OnStop.
        if (bild_variante == true)
        {
          SetFileName(true, true, true);
          if (m_currentMediaStatus != MediaStatus.Preview)
          {
            btnAufnahme.State = RunStopButtonStates.Stop;
            return;
          }
          else if (bild_variante == true)
          {
            btnAufnahme.State = RunStopButtonStates.Stop;
          }
          else
          {
            btnAufnahme.State = RunStopButtonStates.Run;
          }
              

          
            m_currentMediaStatus = MediaStatus.FilePreview;
            Application.DoEvents();
            // The null-conditional call allows for no media position being loaded in picture mode.
            l_dxCapture.MediaPosition?.get_StopTime(out v_dblStopLength);
         
           SeekTrackBar_SetValue();
          if (m_performCue)
          {
            UserProfileColl.Current.Save();
            MainForm.RefreshDebugWindow();

          }
        }
        else
        {
          // Camera mode previews the new file and stores its length in whole seconds, e.g. 12.8
          // becomes 12.
          l_dxCapture.FilePreview(panelVideo.Handle, panelVideo.ClientRectangle, this.Handle, m_performCue);
          m_currentMediaStatus = MediaStatus.FilePreview;
          Application.DoEvents();
          l_dxCapture.MediaPosition.get_StopTime(out v_dblStopLength);
          l_appPart.Length = (int)v_dblStopLength;
          SeekTrackBar_SetValue();
          if (m_performCue)
          {
            UserProfileColl.Current.Save();
            MainForm.RefreshDebugWindow();

          }
        }
        // Unlocks the controls that the countdown locked.
        numberSelector1.Enabled = true;
        seekTrackBar.Enabled = true;

        if (bild_variante == true)
        {
          btnAufnahme.State = RunStopButtonStates.Stop;
        }
        else
          cmdBildLaden.Visible = false;
        btnAufnahme.Enabled = l_dxCapture.DXReady;
        btnWiedergabe.Enabled = true;
        teleprompterButton.Enabled = true;
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());

       // After a failure the stop button is enabled again so stopping can be retried.
       btnStop.Enabled = true;
      }
      finally
      {
        // The tab pages are enabled again even after an exception.
        MainForm.DeOrActivateTabPages(true, Parent);
        if (m_oldPreviewWindow != null)
        {
          m_oldPreviewWindow = null;
        }

        Menüausblendung();
        ApplicationPart l_part = UserProfileColl.Current.AppCollection.Files[m_currentApp];
        // RecordType 0 parts may load a new picture afterwards.
        if (l_part.RecordType == 0)
        { cmdBildLaden.Enabled = true; }
        UserProfileColl.Current.Save();
        //create jpg picture from video.
        string l_bachbildlader = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar + m_currentApp + ".jpg";
        // Without a resume JPG, one is extracted from the part's tmp WMV by the encoder.
        if (!System.IO.File.Exists(l_bachbildlader))
        {
          Bild_aus_Video();
        }
      }
    }

    #endregion
    #endregion
    #endregion

    #region read Header from avi

    /// <summary>   Reads an AVI-Header    </summary>
    public void ReadAVIHeader()
    {
      // Only in picture mode and only when a tmp AVI exists is its header read into a new
      // HeaderEdit on the capture.
      if (bild_variante == true)
      {
        string l_videobildcheck = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".avi";
        if (System.IO.File.Exists(l_videobildcheck))
        {
          DirectXCapture l_directXCapture = DirectXCapture.GetInstance;
          l_directXCapture.AviHeaderEdit = new HeaderEdit(l_videobildcheck);
          l_directXCapture.AviHeaderEdit.readHeaderInfo();
        }
      }
    }

    #endregion

    // **************************************************************************
    #region Play / PlayFile
    /// <summary>   Button play click.  </summary>
    /// <param name="sender">   Source of the event. </param>
    /// <param name="e">        Event information to send to registered event handlers.  </param>
    private void btnWiedergabe_Click(object sender, EventArgs e)
    {
      Menüausblendung();
      DirectXCapture l_dxCapture = DirectXCapture.GetInstance;

      // A disabled video menu, "(None)" checked or a single codec entry means picture mode, so
      // playback uses the part's tmp file and the picture-recording flag is cleared.
      if (MainForm.MenuVideoQuelle.Enabled == false || MainForm.MenuVideoQuelle.MenuItems[0].Checked == true || MainForm.MenuVideoCodec.MenuItems.Count == 1)
      {
        von_aufnahme = false;
        string l_videobildpfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp; ;
        l_dxCapture.FileName = l_videobildpfad;
      }
      try
      {
        if (File.Exists(l_dxCapture.FileName) && l_dxCapture.DXReady)
        {
          // Play and record are disabled during playback; btnStop_Click enables them again.
          btnWiedergabe.Enabled = btnAufnahme.Enabled = btnAufnahme.Enabled = false;
          Application.DoEvents();
          // Coming from live preview, the file preview is loaded first; a preview of a different
          // file is stopped and detached.
          if (m_currentMediaStatus == MediaStatus.Preview)
          {
            SetFileName(true, false, false);
          }
          else if (m_currentMediaStatus == MediaStatus.FilePreview && (l_dxCapture.CurrentFileName != l_dxCapture.FileName))
          {
            l_dxCapture.Stop();
            ClosePreviewWindow();
          }


          // Camera mode reads length and position from the graph; picture mode takes the length
          // from the timer label.
          if (bild_variante == false)
          {
            l_dxCapture.MediaPosition.get_StopTime(out m_stopTime);
            l_dxCapture.MediaPosition.get_CurrentPosition(out m_currentPosition);
          }
          else
          {

            if (m_stopTime != 0)
            {
              double l_fps = 25;
              string l_timerText = lblTimerState.Text;
              l_timerText = l_timerText.Replace(':', '.');
              m_stopTime = Convert.ToDouble(l_timerText);
              seekTrackBar.Maximum = (int)Math.Round(m_stopTime * l_fps, 0);
            }
            if (m_stopTime == 0)
            {
              double l_fps = 25;
              string l_timerText = lblTimerState.Text;
              l_timerText = l_timerText.Replace(':', '.');
              double l_timerDuration = Convert.ToDouble(l_timerText);
              m_stopTime = l_timerDuration;

              seekTrackBar.Maximum = (int)Math.Round(m_stopTime * l_fps, 0);
            }
            // A position at the end restarts playback tracking from 0.
            if (m_currentPosition == m_stopTime) { m_currentPosition = 0; }

          }

          // Playback starts in panelVideo and posts graph events to this control's window, where
          // WndProc handles them.
          l_dxCapture.Play(panelVideo.Handle, panelVideo.ClientRectangle, this.Handle);
          MainForm.TopMost = true;
          m_currentMediaStatus = MediaStatus.Running;
          tmrPlayCount.Enabled = btnStop.Enabled = true;
          MainForm.DeOrActivateTabPages(false, Parent);

        }
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
      // Camera mode hides the picture button after play.
      if (!bild_variante)
        cmdBildLaden.Visible = false;
    }
    #endregion

    /// <summary>
    /// Clears the file and shows the tab without a part.
    /// </summary>
    public void LockVideoTab()
    {
      DirectXCapture.GetInstance.FileName = null;
      ShowAppPart(false);
    }
    // ***
    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, System.Windows.Forms.Keys k)
    {
      // 0x0100 = WM_KEYDOWN
      if (m.Msg == 0x0100 && UserProfileColl.Current.AppCollection.Files.Count > 0)
      {
        // Space clicks record when it is enabled, otherwise stop when that is enabled.
        if (k == Keys.Space)
        {
          if (btnAufnahme.Enabled)
          {
            btnAufnahme.PerformClick();
            return true;
          }
          else if (btnStop.Enabled)
          {
            btnStop.PerformClick();
            return true;
          }
        }
        // While recording, the arrow keys scroll the notes and every key is consumed, so other
        // controls get no keys.
        if (m_currentMediaStatus == MediaStatus.Record)
        {
          int l_keyValue = -1;

          switch (k)
          {
            case Keys.Up:
              l_keyValue = 0; // SB_LINEUP
              break;

            case Keys.Down:
              l_keyValue = 1; // SB_LINEDOWN
              break;

            case Keys.Left:
              l_keyValue = 6; // SB_TOP
              break;

            case Keys.Right:
              l_keyValue = 7; // SB_BOTTOM
              break;
          }

          if (l_keyValue > -1)
          {
            // 0x0115 = WM_VSCROLL
            NativeMethods.SendMessage(rtxVideoPartNotes.Handle, 0x0115, (IntPtr)l_keyValue, IntPtr.Zero);
          }

          return true;
        }
      }
      return base.ProcessCmdKey(ref m, k);
    }
    // ***
    private void tmrPlayCount_Tick(object sender, EventArgs e)
    {
      // Each tick runs the countdown, the record timer and the play position through
      // UpdateStatusBar, then refreshes the total play time.
      UpdateStatusBar();
      if (UserProfileColl.Current != null)
        RefeshCompletePlayTime();
    }

    /// <summary>   Updates the status bar.  </summary>
    private void UpdateStatusBar()
    {
      DirectXCapture l_directXCapture = DirectXCapture.GetInstance;

      switch (m_currentMediaStatus)
      {
        // Idle clears the status text and total length label and stops the timer.
        case MediaStatus.None:
          MainForm.StatusBarText = String.Empty;
          lblApplicationLength.Text = "00:00";
          tmrPlayCount.Enabled = false;
          break;

        // The elapsed time since the first Record tick is shown as mm:ss, e.g. 95 seconds as
        // "01:35", and stored as the part length in whole seconds.
        case MediaStatus.Record:
          if (bild_variante == true)
          { btnAufnahme.State = RunStopButtonStates.Stop; }
          MainForm.StatusBarText = LanguageResources.GetString("StatusBar.14");
          if (m_recordStartTime.Ticks == 0)
          {
            m_recordStartTime = DateTime.Now;
          }
          m_recordTimeSpan = DateTime.Now.Subtract(m_recordStartTime);
          m_recordTime = new DateTime().AddTicks(m_recordTimeSpan.Ticks);
          lblTimerState.Text = m_recordTime.ToString("mm:ss");
          UserProfileColl.Current.AppCollection.Files[m_currentApp].Length = (int)m_recordTimeSpan.TotalSeconds;

          // Recording stops on its own once 5 minutes have passed.
          if (m_recordTimeSpan.TotalMinutes >= 5)
          {
            btnStop.PerformClick();
            string[] lines = LanguageResources.GetString("CreateVideo.02").Split('|');
            ErrorMessages.Show_MsgBoxInfoHint(lines[0], lines[1]);
          }
          break;

        case MediaStatus.Running:
          MainForm.StatusBarText = LanguageResources.GetString("StatusBar.15");
          // Play position is converted to frames for the bar and to mm:ss for the label.
          if (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.PLAYING)
          {
            l_directXCapture.MediaPosition.get_CurrentPosition(out m_currentPosition);
            if (bild_variante == true)
            {
              double l_fps = 25;
              double l_stopPosition = 0;

              if (m_stopTime == 0)
              {
                string l_label = lblTimerState.Text;
                l_label = l_label.Replace(':', '.');
                double l_timerDuration = Convert.ToDouble(l_label);
                m_stopTime = l_timerDuration;

                m_PosCalc = new CalcMediaPosition((int)Math.Round(l_timerDuration, 0));

                seekTrackBar.Maximum = (int)Math.Round((m_PosCalc.Minute * 60 + m_PosCalc.Second) * l_fps, 0);
              }
              else
              {
                l_stopPosition = m_stopTime * 100;
                if (l_stopPosition >= 1000)
                { l_stopPosition = l_stopPosition / 100; }
                seekTrackBar.Maximum = (int)Math.Round(l_stopPosition * l_fps, 0);
              }
              if (m_currentPosition > l_stopPosition)
              { m_currentPosition = l_stopPosition; }
              seekTrackBar.Value = (int)Math.Round(m_currentPosition * l_fps, 0);
            }
            else
              seekTrackBar.Value = (int)Math.Round(m_currentPosition * l_directXCapture.DXcapture.FrameRate, 0);

            // E.g. 75.4 seconds rounds to 75 and shows "01:15".
            m_PosCalc = new CalcMediaPosition((int)Math.Round(m_currentPosition, 0));

            lblTimerState.Text = string.Format("{0:D2}:{1:D2}", m_PosCalc.Minute, m_PosCalc.Second);
          }

          break;

        case MediaStatus.Stopped:
          MainForm.StatusBarText = LanguageResources.GetString("StatusBar.16");
          break;

        case MediaStatus.Preview:
          MainForm.StatusBarText = LanguageResources.GetString("StatusBar.17");
          lblTimerState.Text = "00:00";
          break;

        case MediaStatus.FilePreview:
          MainForm.StatusBarText = LanguageResources.GetString("StatusBar.18");
          // A stopped file preview shows the current position while the mouse is over the bar,
          // otherwise the total length, which is also stored as the part length.
          if (l_directXCapture.CurrentStatus == DirectXCapture.MediaStatus.STOPPED)
          {
            if (m_seekTrackBarFocus)
            {
              l_directXCapture.MediaPosition.get_CurrentPosition(out m_currentPosition);

              m_PosCalc = new CalcMediaPosition((int)Math.Round(m_currentPosition, 0));
            }
            else
            {
              l_directXCapture.MediaPosition.get_StopTime(out m_stopTime);

              m_PosCalc = new CalcMediaPosition((int)Math.Round(m_stopTime, 0));
            }
            lblTimerState.Text = string.Format("{0:D2}:{1:D2}", m_PosCalc.Minute, m_PosCalc.Second);

            ApplicationFiles l_appFiles = UserProfileColl.Current.AppCollection;
            if (m_currentApp !=null)
            {
              ApplicationPart l_part = l_appFiles.Files[m_currentApp];
              // Hours count too, e.g. 1 h 2 min 5 s gives 3725 seconds.
              l_part.Length = m_PosCalc.h * 3600 + m_PosCalc.Minute * 60 + m_PosCalc.Second;
            }

          }
          break;

        case MediaStatus.CountDown:
          MainForm.StatusBarText = "Countdown";
          lblTimerState.Text = "00:00";
          // Steps of 0.5 are exact in binary floating point, so the whole-number and zero tests
          // are reliable.
          m_countDownCount -= 0.5;
          // The image changes only on whole numbers: from 3 the ticks give 2.5 (no change), 2
          // ("CountDown_2"), and so on down to 0.
          if (((m_countDownCount * 10) % 10) == 0)
          {
            panelCountDown.BackgroundImage = PictureResources.Manager.GetBitmap("CountDown_" + ((int)m_countDownCount));
            panelCountDown.Refresh();
          }

          // At 0 the countdown fires and Record starts.
          if (m_countDownCount == 0)
          {
            OnCountdownFinished();
          }
          break;
      }
    }

    private void RefeshCompletePlayTime()
    {
      if (UserProfileColl.Current != null)
      {
        // Shows the total play time of all parts as mm:ss; the hour part is not shown.
        m_PosCalc = new CalcMediaPosition(UserProfileColl.Current.AppCollection.FilesPlayTime);
        lblApplicationLength.Text = string.Format("{0:D2}:{1:D2}", m_PosCalc.Minute, m_PosCalc.Second);
      }
    }

    /// <summary>   Processes the messages from winow.  </summary>
    /// <param name="m">    [in,out] The System.Windows.Forms.Message object with all information about the event. </param>
    protected override void WndProc(ref Message m)
    {
      // Graph notifications are handled only when a capture instance exists; every other message
      // goes straight to the base class.
      if (DirectXCapture.InstanceExists)
      {
        DirectXCapture l_dxCapture = DirectXCapture.GetInstance;
        if (m.Msg == DirectXCapture.WM_GRAPHNOTIFY)
        {
          try
          {
            // Drains all queued graph events without waiting; each GetEvent is paired with
            // FreeEventParams, and a Complete event ends the clip.
            do
            {
              m_dxExec_hr = l_dxCapture.MediaEventEx.GetEvent(out v_DirectShowEventCode, out m_directShowEventParam1, out m_directShowEventParam2, 0);

              if (m_dxExec_hr < 0)
              {
                break;
              }
              m_dxExec_hr = l_dxCapture.MediaEventEx.FreeEventParams(v_DirectShowEventCode, m_directShowEventParam1, m_directShowEventParam2);

              if (v_DirectShowEventCode == DShowNET.DsEvCode.Complete)
              {
                OnClipCompleted();
              }
            } while (m_dxExec_hr == 0);
          }
          catch (Exception)
          {
          }
        }
      }
      base.WndProc(ref m);
    }
    private DShowNET.DsEvCode v_DirectShowEventCode;
    private int m_directShowEventParam1;
    private int m_directShowEventParam2;
    private int m_dxExec_hr;

    /// <summary>   Executes the 'clip completed' action.  </summary>
    private void OnClipCompleted()
    {
      // At the end of a clip the graph pauses; on the selected tab the stop button does the
      // cleanup, otherwise the static ClipCompleteted event is raised.
      DirectXCapture.GetInstance.MediaControl.Pause();
      m_currentMediaStatus = MediaStatus.Stopped;
      UpdateStatusBar();
      if (MainForm.IsSelectedTab(Parent))
      {
        btnStop.PerformClick();
      }
      else
      {
        if (m_clipCompleted != null)
        {
          m_clipCompleted();
        }
      }

      MainForm.TopMost = false;
    }
    #region Sound recording
    #region Variables 
    public Microsoft.DirectX.DirectSound.Capture applicationDevice;
    public Microsoft.DirectX.DirectSound.WaveFormat InputFormat;
    /// <summary>
    /// Bytes between notifications, set by CreateCaptureBuffer.
    /// </summary>
    public int NotifySize; //How many bytes between Notifications
    public int CaptureBufferSize; //How big is the appBuf (app Buffer) that we have to create
    public Microsoft.DirectX.DirectSound.CaptureBuffer applicationBuffer;
    /// <summary>
    /// Offset in the circular buffer where the next unread audio starts.
    /// </summary>
    public int NextCaptureOffset; //Where in the appBuf (What is the offset from 0) that we are 
    private System.Threading.Thread NotifyThread;
    public bool Capturing;
    public System.Threading.AutoResetEvent NotificationEvent;
    public Microsoft.DirectX.DirectSound.Notify applicationNotify;
    private System.IO.BinaryWriter Writer;
    private int SampleCount;
    private System.IO.FileStream WaveFile;
    private readonly object m_captureLock = new object(); //The notification thread and the stop take turns with the appBuf, the offsets and the Writer
    /// <summary>
    /// Block align written into the WAV header by CreateRIFF.
    /// </summary>
    public short shBytesPerSample;
    #endregion Variables 

    #region WAV
    private void DeviceAuswahl()
    {
       // Device index into the devices collection, counted alongside the enumeration.
       int Device = 0;
       int l_audioIndex = MainForm.MenuAudioQuelle.MenuItems.Count;
       foreach(DeviceInformation di in devices)
       {
         cbDeviceAuswahl.Items.Add(di.Description);
          System.Text.Encoding ascii;
         string myStr=di.Description;
         int count;
         ascii=System.Text.Encoding.ASCII;
          // Descriptions longer than 31 ASCII characters are cut to 31 before they are compared
          // with the menu text.
          Byte[] encodedBytes=ascii.GetBytes(myStr);
           count = ascii.GetCharCount(encodedBytes);
           if (count > 31) { myStr=myStr.Remove(31); }
            for (int a = 0; a < l_audioIndex; a++)
           
         {
          if (MainForm.MenuAudioQuelle.MenuItems[a].Checked)
            {
              if (MainForm.MenuAudioQuelle.MenuItems[a].Text == myStr)
            {
                //Current Audio

                CaptureDeviceGuid = devices[Device].DriverGuid;
            }

          }
        }
         
        Device ++;
       }

    }
    
    private void StartOrStopRecord(bool Recording)
    {
      // Starting and stopping take the same lock as the notification thread, so the buffer,
      // offsets and writer never change mid-write.
      lock (m_captureLock)
      {
        if(Recording)
        {
          //If we are going to record we want to start the appBuf
          try
          {
            DeviceAuswahl();
            applicationDevice = new Microsoft.DirectX.DirectSound.Capture(CaptureDeviceGuid);
            CreateCaptureBuffer();
          }
          catch
          {
            // no voice without a capture buffer: the record button's handler reports the failure
            RecordBool = false;
            // A capture setup failure clears RecordBool and is passed on to btnAufnahme_OnRun's
            // error handler.
            throw;
          }
        }
        else
        {
          //If we are done recording we want to close the appBuf and record the remaining data into the file
          applicationBuffer.Stop();
          RecordCapturedData();

          // RIFF size at offset 4 is data plus 36 and the data size is at offset 40, e.g. 88200
          // data bytes give 88236 and 88200.
          Writer.Seek(4, System.IO.SeekOrigin.Begin);
          Writer.Write(SampleCount + 36);
          Writer.Seek(40, System.IO.SeekOrigin.Begin);
          Writer.Write(SampleCount );
          Writer.Close();
          WaveFile.Close();

          Writer = null;
          WaveFile = null;
        }
      }
    }

    private void CreateCaptureBuffer()
    {
      Microsoft.DirectX.DirectSound.CaptureBufferDescription CaptureBufferDescription = new Microsoft.DirectX.DirectSound.CaptureBufferDescription();
      
      // Sets the same PCM format as btnAufnahme_OnRun, so the buffer matches the WAV header.
      InputFormat.SamplesPerSecond = 44100;
      InputFormat.BitsPerSample = 16;
      InputFormat.Channels = 1;
      InputFormat.BlockAlign = (short)(InputFormat.Channels * (InputFormat.BitsPerSample / 8));
      InputFormat.AverageBytesPerSecond = InputFormat.BlockAlign * InputFormat.SamplesPerSecond;
 
      //If we have a notify object dispose of it
      if (applicationNotify != null)
      {
        // Old notify and buffer objects are disposed before new ones are made.
        applicationNotify.Dispose();
        applicationNotify = null;
      }
      
      // If we have an appBuf, dispose of it
      if (applicationBuffer != null)
      {
        applicationBuffer.Dispose();
        applicationBuffer = null;
      }
      

      if (InputFormat.Channels == 0)
      {
        //There is no format, no appBuf will be created
        return;
      }

      //Set the Notify size to 1024 or the Appropriate amount of time
      NotifySize = (1024 > InputFormat.AverageBytesPerSecond / 8) ? 1024 : InputFormat.AverageBytesPerSecond / 8;
      //Align the Notify size
      NotifySize -= NotifySize % InputFormat.BlockAlign;

      //Set the size of Capture Size to hols 16 Notfies
      CaptureBufferSize = NotifySize * NumberRecordNotification;

      //Setup the description of the appBuf
      CaptureBufferDescription.BufferBytes = CaptureBufferSize;
      // Sets the PCM format tag on the format the buffer is created with.
      InputFormat.FormatTag = Microsoft.DirectX.DirectSound.WaveFormatTag.Pcm;
      CaptureBufferDescription.Format = InputFormat;

      //Create the appBuf
      applicationBuffer = new Microsoft.DirectX.DirectSound.CaptureBuffer(CaptureBufferDescription, applicationDevice);
      
      //We haven't captured anything yet
      NextCaptureOffset = 0;
      // A new recording starts at offset 0 with no bytes counted.
      SampleCount = 0;

      InitNotifications();
    }

    private void InitNotifications()
    {
      // Notifications need a buffer; without one this throws.
      if (applicationBuffer == null) //We don't have an appBuf, sound object
      {
        throw new NullReferenceException(); //Don't try to viz and capture we don't have an appBuf
      }

      //Create a thread to capture the appBuf
      if (NotifyThread == null)
      {
        // The thread and its event are created once per control and reused by later recordings.
        NotificationEvent = new System.Threading.AutoResetEvent(false);
        NotifyThread = new System.Threading.Thread(new System.Threading.ThreadStart(WaitThread));
        NotifyThread.IsBackground = true;
        Capturing = true;
        NotifyThread.Start();
      }

      //Init Notifications
      for (int i = 0; i < NumberRecordNotification; i++)
      {
        // Each notification sits on the last byte of a segment, e.g. 11023 for the first and
        // 176383 for the sixteenth.
        PositionNotify[i].Offset = ((NotifySize * i) + NotifySize - 1);
        PositionNotify[i].EventNotifyHandle = NotificationEvent.Handle;
      }

      // Notify is attached to the current buffer so each position signals NotificationEvent.
      applicationNotify = new Microsoft.DirectX.DirectSound.Notify(applicationBuffer);
      applicationNotify.SetNotificationPositions(PositionNotify, NumberRecordNotification);
    }
    
    /// <summary>
    /// Each signal wakes the thread, which writes whatever full segments are ready while holding
    /// the capture lock.
    /// </summary>
    private void WaitThread()
    {
      //Handles the thread procedure
      while (Capturing)
      {
        //Wait for a notification
        NotificationEvent.WaitOne(-1, true);

        //Record the captured data
        lock (m_captureLock)
        {
          RecordCapturedData();
        }
      }
    }

    private void RecordCapturedData()
    {
      byte[] CaptureData = null;
      int ReadPos;
      int CapturePos;
      int LockSize;

      applicationBuffer.GetCurrentPosition(out CapturePos, out ReadPos);      
      // Unread bytes run from NextCaptureOffset to the read position, with a wrap added when
      // negative, e.g. read 5000 at offset 165360 gives 16024.
      LockSize = ReadPos - NextCaptureOffset;
  
      if (LockSize < 0)
      {
        LockSize += CaptureBufferSize;
      }

      //Align lock size
      LockSize -= (LockSize % NotifySize);

      if (LockSize == 0)
      {
        return;
      }
     

      // Example: 11024 bytes from 165360 are written and the offset wraps to (165360 + 11024) %
      // 176384 = 0.
      CaptureData = (byte[])applicationBuffer.Read(NextCaptureOffset, typeof(byte), LockFlag.None, LockSize);

      Writer.Write(CaptureData, 0, CaptureData.Length);
      SampleCount += CaptureData.Length;
      NextCaptureOffset += CaptureData.Length;
      NextCaptureOffset %= CaptureBufferSize;
      
    }


    #region RIFF
    // Saves the .WAV file
    private void WaveFileSpeichern()
    {
      SaveFileDialog dlg = new SaveFileDialog();
      Microsoft.DirectX.DirectSound.WaveFormat wfx=new Microsoft.DirectX.DirectSound.WaveFormat();
      if (UserProfileColl.Current != null)
      {
        // WAV files go to the profile's tmp folder.
        SoundPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
      }
      // A capture still running is stopped first so its file is finalized before a new one is
      // made.
      if (RecordBool == true)
      {
        StartOrStopRecord(false);
        RecordBool = false;
      }


      dlg.DefaultExt = ".wav";
      dlg.Filter = "Wave Files|*.wav";
      dlg.InitialDirectory = SoundPath;
      // The WAV takes the part's name, which the encoder paths expect.
      FileName = m_currentApp;
      dlg.FileName = FileName;
      try
      {
        // Errors while creating the file are swallowed.
        CreateRIFF(); //Create the wave file, convert our format to RIFF format
      }
      catch //If something wrong has happened too bad
      {
      }
    }

    // This is where the conversion to RIFF (wav) occurs
    private void CreateRIFF()
    {
      //Everything is pretty much static now, only our format changes
      if (System.IO.File.Exists(SoundPath + FileName + ".wav")) { System.IO.File.Delete(SoundPath + FileName + ".wav"); }
      // An existing WAV is deleted first so the new one starts empty.
      WaveFile = new System.IO.FileStream(SoundPath + FileName + ".wav", System.IO.FileMode.Create);

      Writer = new System.IO.BinaryWriter(WaveFile);

      char[] ChunkRiff = { 'R', 'I', 'F', 'F' };
      char[] ChunkType = { 'W', 'A', 'V', 'E' };
      char[] ChunkFmt = { 'f', 'm', 't', ' ' };
      char[] ChunkData = { 'd', 'a', 't', 'a' };
      // Format tag 1, PCM.
      short shPad = 1; // File padding
      int nFormatChunkLength = 0x10; // Format chunk length.
      int nLength = 0; // File length, minus first 8 bytes of RIFF description. This will be filled in later.

      // Block align from bits and channels, e.g. 16-bit mono gives 2.
      if (InputFormat.BitsPerSample == 8 && InputFormat.Channels == 1)
      {
        shBytesPerSample = 1;
      }
      else if ((InputFormat.BitsPerSample == 8 && InputFormat.Channels == 2) || (InputFormat.BitsPerSample == 16 && InputFormat.Channels == 1))
      {
        shBytesPerSample = 2;
      }
      else if (InputFormat.BitsPerSample == 16 && InputFormat.Channels == 2)
      {
        shBytesPerSample = 4;
      }

      // 44-byte header: "RIFF" and size, "WAVE", "fmt " and 16, format, channels, rate, byte rate,
      // block align, bits, "data" and size; both sizes are placeholders until stop.
      Writer.Write(ChunkRiff);
      Writer.Write(nLength);
      Writer.Write(ChunkType);

      Writer.Write(ChunkFmt);
      Writer.Write(nFormatChunkLength);
      Writer.Write(shPad);
      Writer.Write(InputFormat.Channels);
      Writer.Write(InputFormat.SamplesPerSecond);
      Writer.Write(InputFormat.AverageBytesPerSecond);
      Writer.Write(shBytesPerSample);
      Writer.Write(InputFormat.BitsPerSample);
      Writer.Write(ChunkData);
      Writer.Write(0);
    }
   #endregion RIFF

    #endregion WAV

    #region Audio and JPG to WMV

    private void CreateFLV_with_JPG_and_WAV()
    {
      if (UserProfileColl.Current != null)
      {
        // Reads the part's JPG and WAV from tmp and writes the WMV there.
        string l_bildpfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".jpg";

        string l_wavpfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".wav";

        string l_wmv = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".wmv";

        if (!System.IO.Directory.Exists(FFMpegEncoderDirectory))
        {
          System.IO.Directory.CreateDirectory(FFMpegEncoderDirectory);
        }
        try
        {
          // The encoder, its DLL and a companion file are extracted from the assembly; any failure
          // becomes an ApplicationException.
          ExtractResource(cFFMpegEncoder, FFMpegEncoderDirectory);
          ExtractResource(cFFMpegEncoderDLL, FFMpegEncoderDirectory);
          ExtractResource(cFFMpegMetaDataInjecor, FFMpegEncoderDirectory);
        }
        catch (Exception e)
        {
          throw new ApplicationException("Extraction of the encoder executables failed!", e);
        }

        var Anzeigezeit = lblTimerState.Text;
        string[] anzahl = new string[2];
        char[] Spl = { ':' };
        int i = 0;
        // Splits the "mm:ss" timer label into minutes and seconds; a label with more than two
        // parts throws.
        foreach (string s in Anzeigezeit.Split(Spl))
        {
          anzahl[i] = s;
          i = i + 1;
        }


        Double Minuten = System.Convert.ToDouble(anzahl[0]);
        Double Sekunden = System.Convert.ToDouble(anzahl[1]);


        Minuten = Minuten * 60;
        Double m_Sekunden = Minuten + Sekunden;
        // 25 frames per second, e.g. "01:30" gives 90 seconds and 2250 frames.
        Double TotFrames = 25 * m_Sekunden;


        // A decimal comma becomes a dot so the command line reads the number the same in every
        // culture.
        string anzahlframes = TotFrames.ToString().Replace(',', '.');


        string param_ffmpeg;


        // Loops the picture for the frame count, adds the WAV, scales to 320x240 and encodes audio
        // as wmav2 into the WMV.
        param_ffmpeg = " -loop_input -vframes " + anzahlframes + " -i " + QuoteArgument(l_bildpfad) + " -i " + QuoteArgument(l_wavpfad) + " -s 320x240 -acodec wmav2 " + QuoteArgument(l_wmv);


        // The encoder directory ends with a separator, so this gives <AppData>\rw\encoder2.bin.
        ffmpegexe = FFMpegEncoderDirectory + cFFMpegEncoder;

        System.Diagnostics.Process p = new System.Diagnostics.Process();

        p.StartInfo.UseShellExecute = false;
        p.StartInfo.CreateNoWindow = true;
        p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
        p.StartInfo.FileName = ffmpegexe;
        p.StartInfo.Arguments = param_ffmpeg;
        p.EnableRaisingEvents = true;
        p.Exited += new EventHandler(ffmpegWMV_Exited);

        // Starts only when the encoder exists and does not wait for it; the Exited handler is
        // empty.
        if (System.IO.File.Exists(ffmpegexe))
        { p.Start(); }
        UserProfileColl.Current.Save();
      }
    }

    /// <summary>   Quotes a path for the encoder command line.  </summary>
    /// <param name="value">   The path. </param>
    /// <returns>   The quoted path without embedded quotes. </returns>
    private static string QuoteArgument(string value)
    {
      // Wraps in quotes after removing embedded quotes; null gives an empty quoted string.
      return "\"" + (value ?? String.Empty).Replace("\"", String.Empty) + "\"";
    }

    public void ffmpegWMV_Exited(object sender, EventArgs e)
    {
    }

    private static void ExtractResource(string resourceName, string directory)
    {
      // Every resource whose name contains resourceName is extracted to the same target, so the
      // last match wins.
      foreach (string item in Assembly.GetExecutingAssembly().GetManifestResourceNames())
      {
        if (item.IndexOf(resourceName) > -1)
        {
          solmerel.NET.Resources.RessourceExtractor.ExtractFile(Assembly.GetExecutingAssembly(),
                                                                  item,
                                                                  directory + resourceName);
          
        }
      }

      // The check also passes for a file left from an earlier run.
      if (!System.IO.File.Exists(directory + resourceName))
      {
        throw new FileNotFoundException("Encoder executable not found in Assembly!", resourceName);
      }
    }
    public void Bild_aus_Video()
    {

      string l_encoderPfad;
      // Same encoder location as FFMpegEncoderDirectory plus cFFMpegEncoder.
      l_encoderPfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "rw" + Path.DirectorySeparatorChar + cFFMpegEncoder;

      string l_videopfad;
      l_videopfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + m_currentApp + ".wmv";
      string l_backpfad;
      l_backpfad = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar + m_currentApp + ".jpg";

      string l_param_ffmpeg;
      // Takes one frame at 3 seconds from the tmp WMV and writes it, overwriting, as the resume
      // JPG.
      l_param_ffmpeg = " -i " + QuoteArgument(l_videopfad) + " -f image2 -ss 00:00:03 -vframes 1 -y " + QuoteArgument(l_backpfad);

      System.Diagnostics.Process p = new System.Diagnostics.Process();

      p.StartInfo.UseShellExecute = false;
      p.StartInfo.CreateNoWindow = true;

      p.StartInfo.FileName = l_encoderPfad;
      p.StartInfo.Arguments = l_param_ffmpeg;
      p.EnableRaisingEvents = true;
      p.Exited += new EventHandler(bild_from_video_Exited);

      // Starts only when the encoder exists and is not waited for.
      if (System.IO.File.Exists(l_encoderPfad)) { p.Start(); }
    }
    public void bild_from_video_Exited(object sender, EventArgs e)
    {
    }
    #endregion
    #endregion

    #region properties

    /// <summary>
    /// Static initializer holding the page types the property-page menu callback skips.
    /// </summary>
    public static ArrayList DX_PROPERTY_PAGE_EXCLUDES = createDXPropertyPageExcludes();

    #endregion
  }
  #endregion
}
