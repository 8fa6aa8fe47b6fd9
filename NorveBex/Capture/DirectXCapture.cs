/*
 * Controls one shared DirectShow capture and playback session for a video and/or audio input
 * device. Selecting a device rebuilds a Core.Capture object through CloseCapture and then
 * InitializeCapture. CloseCapture first saves the current devices and compressors into fields, so
 * the next build reuses them. Cue, Record and Stop then drive recording to FileName and track
 * progress in m_CurrentStatus. File playback builds a separate filter graph from FileName with
 * RenderFile, attaches it to a caller's window for video and graph notifications, and
 * ClosePlayback releases it again. Setup errors are stored as a type plus text, and the getter
 * methods return them once and then clear them.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DShowNET;
using solmerel.NET.FileEdit.AviHeaderEdit;

using NorveBex.Capture.Core;

namespace NorveBex.Capture
{
    #region DirectXCapture

    public class DirectXCapture : IDXCapture, IDisposable
    {

        /// <summary>
        /// Members without an initializer take the previous member's value plus one, so
        /// DifferentCodecDetected is 4 and SYSTEM_CODEC_ERROR is also 4. Each upper-case name is an
        /// alias with the same value as its partner, so a stored value never shows which name was
        /// used to set it.
        /// </summary>
        public enum ErrorType : byte
        {
            None,
            UnexpectedError,
            InitialisationError,
            DirectXNotInstalled,
            NONE = None,
            SYSTEM_NOT_MEET_MINIMUM_REQUIREMENTS = UnexpectedError,
            INITIALIZE_FILTERS_ERROR = InitialisationError,
            SYSTEM_CODEC_ERROR = DifferentCodecDetected,
            DX_NOT_INSTALLED = DirectXNotInstalled,
            DifferentCodecDetected
        }

        /// <summary>
        /// Several names share one value; for example PLAYING equals Running (4) and previewing
        /// equals Cued (1). A switch or comparison on the value therefore treats each alias exactly
        /// like its partner.
        /// </summary>
        public enum MediaStatus
        {
            None = 0,
            Cued = 1,
            Record = 2,
            Stopped = 3,
            Running = 4,
            init = None,
            READY = None,
            previewing = Cued,
            recording = Record,
            RECORDING = Record,
            PLAYING = Running,
            STOPPED = FilePreview,
            PAUSED = 6,
            FilePreview = 5
        }

        /// <summary>
        /// Set by CheckClipType from the DirectShow interfaces a rendered file exposes, and read by
        /// PrepareToPlayback to decide whether the file can be shown.
        /// </summary>
        internal enum ClipType 
        { 
            None, 
            AudioVideo, 
            VideoOnly, 
            AudioOnly 
        }

        public delegate void CaptureInitializedEventHandler(object sender, EventArgs e);        // This is the Delegate this.
        public event CaptureInitializedEventHandler CaptureInitialized;                         // Instance of Delegate

        // user defined message, as in WinError.h, that will be used for Media Event notification 
        // WM_GRAPHNOTIFY - start with WM_APP, which is your additional offset
        public const int WM_GRAPHNOTIFY = WM_APP + 1; //0x8001

        private const int WM_APP = 0x8000;

        public const string AVI_FILE_TAG = ".avi";
        public const string WAV_FILE_TAG = ".wav";
        public const string WMV_FILE_TAG = ".wmv";

        /// <summary>
        /// Holds the single shared instance that GetInstance creates; it is replaced by a new
        /// object once the old one is disposed.
        /// </summary>
        private static volatile DirectXCapture s_directXCapture;                    // singleton
        private Filters m_filters;                                                  // Filters collection
        private DirectXCapture.ClipType clipType;
        private bool m_dxReady;
        private bool m_disposed;
        private string m_FileName;                                                  // Default File to record 
        private string m_CurrentFileName;
        private string m_FileNameSound; 
        private string m_CurrentFileNameSound;
        private Core.Capture m_capture;
        /// <summary>
        /// Creates the instance on first access, and again after Dispose, so callers always get an
        /// undisposed object.
        /// </summary>
        public static DirectXCapture GetInstance
        {
            get { return GetDirectCaptureInstance(); }
        }

        public static bool InstanceExists
        { get { return ((s_directXCapture != null) && (!s_directXCapture.m_disposed)); } }

        // Global capture - Objects
        //
        private Filter m_videoDevice;                                               // audio/video source filter
        private Filter m_audioDevice;                                               // audio source filter
        private Filter m_videoCompressor;
        private Filter m_audioCompressor;
        /// <summary>
        /// Read-once error state: GetLastErrorType and GetLastError each return the stored value
        /// and then reset it, so a second call returns None or an empty string.
        /// </summary>
        private ErrorType m_lastErrorType;
        private String m_lastError = String.Empty;

        /// <summary>
        /// The explicit interface members forward to the public properties, so both views share the
        /// same Capture and Filters objects.
        /// </summary>
        NorveBex.Capture.Core.Capture IDXCapture.DXcapture
        {
            get { return DXcapture; }
        }

        NorveBex.Capture.Core.Filters IDXCapture.DXfilters
        {
            get { return DXfilters; }
        }

        public NorveBex.Capture.Core.Capture DXcapture
        {
            get { return this.m_capture; }
            set { this.m_capture = value; }
        }

        public NorveBex.Capture.Core.Filters DXfilters
        {
            get { return this.m_filters; }
            set { this.m_filters = value; }
        }

        public Filter VideoDevice
        {
            get { return this.m_videoDevice; }
        }

        public Filter AudioDevice
        {
            get { return this.m_audioDevice; }
        }

        public Filter VideoCompressor
        {
            get { return this.m_videoCompressor; }
        }

        public Filter AudioCompressor
        {
            get { return this.m_audioCompressor; }
        }

        /// <summary>
        /// The playback interfaces are only non-null between InitalizePlayback and ClosePlayback.
        /// </summary>
        public DShowNET.IMediaEventEx MediaEventEx
        {
            get { return this.m_objMediaEventEx; }
        }

        public DShowNET.IMediaPosition MediaPosition
        {
            get { return this.m_objMediaPosition; }
            set { this.m_objMediaPosition = value; }
        }

        public DShowNET.IMediaControl MediaControl
        {
            get { return this.m_objMediaControl; }
        }

        public string FileName
        {
            get { return m_FileName; }
            // The setter appends the extension, so assigning "clip" stores "clip.wmv"; assigning a
            // name that already ends in ".wmv" gives "clip.wmv.wmv".
            set { m_FileName = value + WMV_FILE_TAG; }
        }

        public string FileNameSound
        {
            get { return m_FileNameSound; }
            // The same rule applies here with ".wav": "take1" becomes "take1.wav".
            set { m_FileNameSound = value + WAV_FILE_TAG; }
        }

        public string CurrentFileName
        {
            get { return m_CurrentFileName; }
            // Compared with FileName by FilePreview and Play to decide whether the existing graph
            // can be reused; ClosePlayback sets it to null, which forces a rebuild.
            set { m_CurrentFileName = value; }
        }

        public bool DXReady
        {
            get { return m_dxReady; }
        }

        public MediaStatus CurrentStatus
        {
            get { return m_CurrentStatus; }
            set { m_CurrentStatus = value; }
        }

        public HeaderEdit AviHeaderEdit
        {
            get { return m_aviHeaderEdit; }
            set { m_aviHeaderEdit = value; }
        }

        public ErrorType GetLastErrorType()
        {
            ErrorType type = m_lastErrorType;
            m_lastErrorType = ErrorType.None;

            return type;
        }

        public string GetLastError()
        {
            string error = m_lastError;
            m_lastError = string.Empty;

            return error;
        }

        // private constructor
        private DirectXCapture()
        {
            // The device lists are only built when CheckDXVersion finds its file. Any failure
            // leaves m_dxReady false, and the cause is kept in the read-once error fields.
            try
            {
                m_dxReady = CheckDXVersion();

                if (m_dxReady)
                {
                    try
                    {
                        m_filters = new Filters();

                        // With no video inputs the video compressor list is emptied, so compressor
                        // lookups and CreateVideoCodecList find nothing.
                        if (m_filters.VideoInputDevices.Count == 0)
                            m_filters.VideoCompressors.Clear();

                        m_dxReady = true;
                    }
                    catch (NotSupportedException) //Microsoft missed this one in the documentation;
                    {
                        // Filters construction can throw NotSupportedException; it is recorded as
                        // an initialisation error rather than reaching the outer handler.
                        m_lastErrorType = ErrorType.InitialisationError;
                        m_dxReady = false;
                    }

                    m_CurrentStatus = MediaStatus.None;
                }
            }
            catch (Exception excp)
            {
                m_lastErrorType = ErrorType.UnexpectedError;
                m_dxReady = false;
                m_lastError = excp.ToString();
            }
        }

        //destructor
        ~DirectXCapture()
        {
            // The finalizer passes false, so it never touches managed objects such as m_capture;
            // only m_disposed is set.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Managed cleanup runs once: ClosePlayback releases any file-playback graph, and
            // m_capture is disposed. After that, InstanceExists reports false and GetInstance
            // builds a fresh instance.
            if (!m_disposed)
            {
                if (disposing)
                {
                    // dispose managed resources
                    ClosePlayback();
                    if (m_videoDevice != null)
                        m_videoDevice = null;

                    if (m_audioDevice != null)
                        m_audioDevice = null;

                    if (m_capture != null)
                        m_capture.Dispose();

                    if (m_filters != null)
                        m_filters = null;
                }
            }

            m_disposed = true;
        }

        private static DirectXCapture GetDirectCaptureInstance()
        {
            // A disposed or missing instance is replaced; the lock only guards the construction
            // itself.
            if (!InstanceExists)
                lock (typeof(DirectXCapture))
                    s_directXCapture = new DirectXCapture();

            return s_directXCapture;
        }

        public bool SelectVideoDevice(Filter videoDevice)
        {
            try
            {
                // CloseCapture runs before the assignment because it copies the old capture's
                // device back into m_videoDevice; in the reverse order that copy would overwrite
                // the new choice.
                CloseCapture();
                m_videoDevice = videoDevice;

                // A null device marks the object not ready without building a capture. A missing
                // codec is rethrown to the caller, while any other failure returns false.
                if (m_videoDevice != null)
                    m_dxReady = InitializeCapture();
                else
                    m_dxReady = false;
            }
            catch (MissingCodecException)
            {
                throw;
            }
            catch(Exception)
            {
                return false;
            }

            return true;
        }

        public bool SelectVideoDevice(int deviceIndex)
        {
            // Index 0 means no device (null). Any other index n selects list entry n-1, so 1 is
            // the first video input.
            return SelectVideoDevice(deviceIndex > 0 ? m_filters.VideoInputDevices[deviceIndex - 1] : null);
        }

        public bool SelectAudioDevice(Filter audioDevice)
        {
            try
            {
                // Same order as SelectVideoDevice: close first so the saved audio device does not
                // replace the new one.
                CloseCapture();

                m_audioDevice = audioDevice;

                if (m_audioDevice != null)
                    m_dxReady = InitializeCapture();
                else
                    m_dxReady = false;
            }
            catch (MissingCodecException)
            {
                throw;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool SelectAudioDevice(int deviceIndex)
        {
            // Index 0 clears the audio device; index n picks AudioInputDevices[n-1].
            return SelectAudioDevice(deviceIndex > 0 ? m_filters.AudioInputDevices[deviceIndex - 1] : null);
        }

        public bool SelectAudioDevice(string deviceName)
        {
            // Forwards index 1, which selects the first entry of AudioInputDevices.
            return SelectAudioDevice(1);
        }

        public bool InitializeCapture()
        {
            try
            {
                // Closing first stores the previous capture's devices and compressors in the
                // fields, which the new Core.Capture and the compressor setup below then reuse.
                CloseCapture();
                m_capture = new Core.Capture(m_videoDevice, m_audioDevice, false);
                    
                // set video compressor if available
                InitAudioCompressor();
                InitVideoCompressor();
                SetCaptureSettings();
                
                m_CurrentStatus = MediaStatus.None;
                OnCaptureInitialized();
           }
           catch(MissingCodecException)
           {
                throw;
           }
            catch
            {
                // A failure with only an audio device selected still reports success, so
                // audio-only setups are treated as ready.
                if ((m_audioDevice != null) && (m_videoDevice == null))
                    return true;
                
                return false;
            }

            return true;
        }

        private void InitVideoCompressor()
        {
            // A compressor kept from the previous capture (saved by CloseCapture) is reapplied,
            // and the default search below is skipped.
            if (m_videoCompressor != null)
            {
                m_capture.VideoCompressor = m_videoCompressor;
                return;
            }

            if (m_videoDevice == null)
                return;

            if (m_videoCompressor == null)
                return;
            
            //# Preset defalut (= None)!
            for (byte i = 0; i < m_filters.VideoCompressors.Count; i++)
            {
                // Looks for the entry named exactly "(None)", meaning no compression, and
                // remembers it for later rebuilds.
                if (m_filters.VideoCompressors[i].Name == "(None)")
                {
                    m_capture.VideoCompressor = m_filters.VideoCompressors[i];
                    m_videoCompressor = m_filters.VideoCompressors[i];
                    break;
                }
            }

            // The fallback matches on the text before the first space of "(None)"; that string
            // contains no space, so defaultCompressorName stays empty here.
            if (m_capture.VideoCompressor == null)
            {
                String defaultCompressor = String.Empty;
                String defaultCompressorName = String.Empty;
                if ("(None)".IndexOf(" ") > -1)
                {
                    defaultCompressor = "(None)".Substring(0, "(None)".IndexOf(" "));
                    defaultCompressorName = String.Empty;
                    for (byte i = 0; i < m_filters.VideoCompressors.Count; i++)
                    {
                        if (m_filters.VideoCompressors[i].Name.IndexOf(defaultCompressor) > -1)
                        {
                            m_capture.VideoCompressor = m_filters.VideoCompressors[i];
                            defaultCompressorName = m_filters.VideoCompressors[i].Name;
                            m_videoCompressor = m_filters.VideoCompressors[i];
                            break;
                        }
                    }
                }

                // An empty name means no substitute was found, which raises MissingCodecException.
                // Otherwise the substitute's name is stored with DifferentCodecDetected for the
                // caller to read once.
                if (defaultCompressorName.Length == 0)
                    throw new MissingCodecException("(None)");

                m_lastErrorType = ErrorType.DifferentCodecDetected;
                m_lastError =defaultCompressorName;
            }
        }

        private void InitAudioCompressor()
        {
            // Without an audio device nothing is set, so SetCaptureSettings later skips the audio
            // format.
            if (m_audioDevice == null)
                return;

            // The audio compressor saved by CloseCapture is reused before any search.
            if (m_audioCompressor != null)
            {
                m_capture.AudioCompressor = m_audioCompressor;
                return;
            }

            //# Preset defalut (= None)!
            for (byte i = 0; i < m_filters.AudioCompressors.Count; i++)
            {
                // Picks the "(None)" entry. If no entry has that name, AudioCompressor stays unset
                // and the audio format settings are not applied.
                if (m_filters.AudioCompressors[i].Name == "(None)")
                {
                    m_capture.AudioCompressor = m_filters.AudioCompressors[i];
                    m_audioCompressor = m_filters.AudioCompressors[i];
                    break;
                }
            }
        }

        private void SetCaptureSettings()
        {
            // Configure CaptureFilter for use
            m_capture.FrameRate = (m_capture.VideoCaps.MaxFrameRate < 25.0 ? m_capture.VideoCaps.MaxFrameRate : 25.0);
            // Each value is the smaller of the device maximum and a fixed cap. A device with a 30
            // fps, 640x480 maximum gets 25 fps at 320x240, while one limited to 160x120 keeps
            // 160x120.
            m_capture.FrameSize = new Size((m_capture.VideoCaps.MaxFrameSize.Width < 320 ? m_capture.VideoCaps.MaxFrameSize.Width : 320),
                                            (m_capture.VideoCaps.MaxFrameSize.Height < 240 ? m_capture.VideoCaps.MaxFrameSize.Height : 240));
    
            if (m_capture.AudioCompressor != null)
            {
                // The audio caps work the same way: 48000 Hz, 24-bit stereo maximums become 44100
                // Hz, 16-bit, 1 channel. A device reporting 0 channels keeps 0.
                m_capture.AudioSamplingRate = (m_capture.AudioCaps.MaximumSamplingRate < 44100 ? m_capture.AudioCaps.MaximumSamplingRate : 44100);
                m_capture.AudioSampleSize = (short)(m_capture.AudioCaps.MaximumSampleSize < 16 ? m_capture.AudioCaps.MaximumSampleSize : 16);
                m_capture.AudioChannels = (short)(m_capture.AudioCaps.MaximumChannels < 1 ? m_capture.AudioCaps.MaximumChannels : 1);
            }
        }

        protected virtual void OnCaptureInitialized()
        {
            // Raised after every successful InitializeCapture, so handlers run again on each
            // device change.
            if (CaptureInitialized != null)
                CaptureInitialized(this, EventArgs.Empty);
        }

        public void CloseCapture()
        {
            // The devices and compressors are copied out before disposing, so a later
            // InitializeCapture rebuilds with the same configuration.
            if (m_capture != null)
            {
                // store current settings
                m_videoDevice = m_capture.VideoDevice;
                m_videoCompressor = m_capture.VideoCompressor;
                m_audioDevice = m_capture.AudioDevice;
                m_audioCompressor = m_capture.AudioCompressor;

                m_capture.Dispose();
                m_capture = null;
            }
        }

        public bool Cue(Panel VideoPanel)
        {
            try
            {
                // Every error in this method, including the missing-capture case, is shown in a
                // message box and turned into a false return.
                if (m_capture == null)
                    throw new ApplicationException("Bitte wählen Sie zuerst ein Video-/Audio-Gerät aus");

                // A capture that is not cued is rebuilt first; the result of InitializeCapture is
                // not checked here.
                if (!m_capture.Cued)
                    InitializeCapture();
                    
                // The capture writes to m_FileName, which already carries the ".wmv" extension
                // added by the FileName setter.
                m_capture.Filename = m_FileName;
                m_capture.Cue();

                m_capture.PreviewWindow = VideoPanel;

                m_CurrentStatus = MediaStatus.Cued;

                #region Set CurrentFileName
                // Recording CurrentFileName here lets FilePreview and Play treat this file as
                // already loaded.
                m_CurrentFileName = m_FileName;
                #endregion
               
            }
            catch (Exception excpet)
            {
                MessageBox.Show(excpet.Message, "Kein Video-/Audio-Gerät!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        public bool Record()
        {
            try
            {
                if (m_capture == null)
                    throw new ApplicationException("Bitte wählen Sie zuerst ein Video-/Audio-Gerät aus");

                // Recording only starts from the Cued state; in any other state only the status
                // changes to Record.
                if (m_CurrentStatus == MediaStatus.Cued)
                    m_capture.Start();

                m_CurrentStatus = MediaStatus.Record;
            }
            catch (Exception excpet)
            {
                MessageBox.Show(excpet.Message, "Kein Video-/Audio-Gerät!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        public void Stop()
        {
            try
            {
                if (m_capture == null)
                    throw new ApplicationException("Bitte wählen Sie zuerst ein Video-/Audio-Gerät aus");

                // A running capture is stopped and the AVI header editor disposed. An already
                // stopped capture instead tears down any file-playback graph.
                if (!m_capture.Stopped)
                {
                    m_capture.Stop();

                    if (m_aviHeaderEdit != null)
                        m_aviHeaderEdit.Dispose();
                }
                else
                    ClosePlayback();

                // Set after ClosePlayback, which leaves None, so the final status is always
                // Stopped when no exception occurs.
                m_CurrentStatus = MediaStatus.Stopped;
            }
            catch (Exception excpet)
            {
                MessageBox.Show(excpet.Message, "Kein Video-/Audio-Gerät!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        #region Play-related Members

        private object m_filterGraphObject = null;  // Fimter-Graphic Object for Capture
        private IGraphBuilder m_objGraphBuilder = null;
        private IBasicVideo2 m_objBasicVideo2 = null;
        private IBasicAudio m_objBasicAudio = null;
        private IVideoWindow m_objVideoWindow = null;
        private IVideoFrameStep m_objVideoFrameStep = null;
        private IMediaEventEx m_objMediaEventEx = null;
        private IMediaPosition m_objMediaPosition = null;
        private IMediaControl m_objMediaControl = null;
        private MediaStatus m_CurrentStatus;
        private HeaderEdit m_aviHeaderEdit;

        private bool InitalizePlayback(String clipFile)
        {
            System.Type comType = null;

            try
            {
                comType = typeof(FilterGraph);
                if (comType == null)
                    throw new NotSupportedException("DirectX (8.1 or higher) not installed?");

                // RenderFile lets DirectShow pick and connect the filters for the file; a negative
                // HRESULT is turned into an exception.
                m_filterGraphObject = Activator.CreateInstance(comType); 
                m_objGraphBuilder = (IGraphBuilder)m_filterGraphObject;

				int hr = m_objGraphBuilder.RenderFile(clipFile, null);
				if (hr < 0)
					Marshal.ThrowExceptionForHR(hr);

                // Control, events and position are required and hard-cast. Video window, basic
                // video and basic audio are optional (null when the graph lacks them), and
                // CheckClipType reads them.
                m_objMediaControl = (IMediaControl)m_objGraphBuilder;
                m_objMediaEventEx = (IMediaEventEx)m_objGraphBuilder;
                m_objMediaPosition = (IMediaPosition)m_objGraphBuilder;

                m_objVideoWindow = m_objGraphBuilder as IVideoWindow;

                m_objBasicVideo2 = m_objGraphBuilder as IBasicVideo2;
                m_objBasicAudio = m_objGraphBuilder as IBasicAudio;

                // The method returns true or throws; every failure is wrapped in a COMException
                // with the original as InnerException.
                return true;
            }
            catch (Exception excp)
            {
                throw new COMException(String.Format("DirectShow.NET Error!{0}Could not get interfaces. See InnerException for Details!{0}", Environment.NewLine), excp);
            }
            finally
            {
                // Releases the COM graph object when the IGraphBuilder cast never succeeded, so no
                // half-built graph is kept.
                if (m_objGraphBuilder == null && m_filterGraphObject != null)
                {
                    Marshal.ReleaseComObject(m_filterGraphObject);
                    m_filterGraphObject = null;
                }
            }
        }

        public int ClosePlayback()
        {
            int hr = 0;

            try
            {
                // Every step is guarded by a null check, so calling this with no graph, or calling
                // it twice, does nothing harmful.
                if (m_objMediaControl != null)
                {
                    hr = m_objMediaControl.StopWhenReady();
                    m_objMediaControl = null;
                }

                m_CurrentStatus = MediaStatus.Stopped;
				
                // Clearing the notify window stops WM_GRAPHNOTIFY messages from reaching a window
                // after the graph is gone.
                if (m_objMediaEventEx != null)
                {
                    // Disconnect event notification
                    // Note: IntPtr.Zero == 0
                    hr = m_objMediaEventEx.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
                    m_objMediaEventEx = null;
                }

                if (m_objVideoWindow != null)
                {
                    // Relinquish ownership (IMPORTANT!) after hiding video window
                    hr = m_objVideoWindow.put_Visible(DsHlp.OAFALSE);
                    // The window is hidden before ownership is cleared, so it does not appear as a
                    // separate top-level window.
                    hr = m_objVideoWindow.put_Owner(IntPtr.Zero);
                    m_objVideoWindow = null;
                }

                m_objMediaPosition = null;
                m_objBasicVideo2 = null;
                m_objVideoFrameStep = null;
                m_objBasicAudio = null;
                // Clearing the file name forces the next FilePreview or Play to rebuild the graph.
                m_CurrentFileName = null;
                m_CurrentStatus = MediaStatus.None;
            }
            catch
            {
            }
            finally
            {
                // The finally block releases both COM references even when a step above threw, and
                // the catch swallows that error. The returned value is the last HRESULT obtained,
                // or 0 if none.
                if (m_objGraphBuilder != null)
                {
                    if (Marshal.IsComObject(m_objGraphBuilder)) Marshal.ReleaseComObject(m_objGraphBuilder);
                    m_objGraphBuilder = null;
                }

                if (m_filterGraphObject != null)
                {
                    if (Marshal.IsComObject(m_filterGraphObject)) Marshal.ReleaseComObject(m_filterGraphObject);
                    m_filterGraphObject = null;
                }
            }

            return hr;
        }

        private void CheckClipType()
        {
            // Result table: no audio and no video gives None; audio alone gives AudioOnly; video
            // alone gives VideoOnly; both give AudioVideo.
            if (m_objBasicAudio == null) //Do we have audio?
                clipType = ClipType.None;
            else
                clipType = ClipType.AudioOnly;

            // Video counts only if both video interfaces exist and get_Visible succeeds, which
            // shows that a video renderer is present.
            if ( (m_objVideoWindow == null) || (m_objBasicVideo2 == null) ) //Do we have video?
                return;

            int tmpVisible;
            int hr = m_objVideoWindow.get_Visible(out tmpVisible);
            if (hr < 0)
                return;

            if (m_objBasicAudio == null)
                clipType = ClipType.VideoOnly;
            else
                clipType = ClipType.AudioVideo;
        }

        private bool GetFrameStepInterface()
        {
            m_objVideoFrameStep = m_objGraphBuilder as IVideoFrameStep;

            if (m_objVideoFrameStep == null) //A Video renderer was not loaded or exposes wrong interface
                return false;

            //Check if we can frame-step
            int hr = m_objVideoFrameStep.CanStep(0, null);
            if (hr != 0)
            {
                m_objVideoFrameStep = null;
                return false;
            }

            return true;
        }

        /// <summary>Prepare to play a clip.</summary>
        /// <param name="hr">Out: COM HRESULT</param>
        /// <param name="videoWindowHandle">Handle of video panel.</param>
        /// <param name="videoWindowRectangle">Client rectangle of video panel.</param>
        /// <param name="notifyWindowHandle">Handle of window that gets DShow notifications.</param>
        /// <returns>COM HRESULT, -1 if the clip could not be prepared</returns>
        private int PrepareToPlayback(out int hr, IntPtr videoWindowHandle, Rectangle videoWindowRectangle, IntPtr notifyWindowHandle)
        {

            // The out value and the return value are always the same. It stays -1 when the graph
            // has no audio or video, and otherwise holds the SetNotifyWindow HRESULT.
            hr = -1;//-1 we dont know it. any value would ok
            //0 is success. 
            ClosePlayback();

            // The graph is built from m_FileName, the same ".wmv" path that Cue records to.
            if (!InitalizePlayback(m_FileName))
                return hr;

            CheckClipType();

            if (clipType == ClipType.None)
                return hr;

            // DirectShow events are posted to notifyWindowHandle as WM_GRAPHNOTIFY messages.
            hr = m_objMediaEventEx.SetNotifyWindow(notifyWindowHandle, WM_GRAPHNOTIFY, IntPtr.Zero);


            if (clipType == ClipType.AudioVideo || clipType == ClipType.VideoOnly) //we are good just video or video+audio
            {

                // The video renderer becomes a child of the caller's panel and is sized to the
                // given client rectangle. Frame-step support is probed, but its result does not
                // change the return value.
                m_objVideoWindow.put_Owner(videoWindowHandle);
                m_objVideoWindow.put_WindowStyle(0x46000000); // WS_CHILD | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
                m_objVideoWindow.SetWindowPosition(videoWindowRectangle.Left, videoWindowRectangle.Top, videoWindowRectangle.Width, videoWindowRectangle.Height);
                GetFrameStepInterface();

            }
            else// (clipType == ClipType.AudioOnly) 
            {throw new System.Exception("Tartegetfile has only Audio Stream!");}
                    

            return hr;
        }

        /// <summary>Cue a clip (file) in preview mode.</summary>
        /// <param name="videoWindowHandle">Handle of video panel.</param>
        /// <param name="videoWindowRectangle">Client rectangle of video panel.</param>
        /// <param name="notifyWindowHandle">Handle of window that gets DShow notifications.</param>
        /// <param name="ForceCue">true: Force to cue file, false: only if file changed!</param>
        /// <returns>true if successful, false if unsuccessful</returns>
        public bool FilePreview(IntPtr videoWindowHandle, Rectangle videoWindowRectangle, IntPtr notifyWindowHandle, bool ForceCue)
        {
            // Any exception, including the audio-only error from PrepareToPlayback, is rethrown
            // wrapped in a COMException.
            try
            {
                int hr = -1;

                // The graph is only rebuilt when FileName differs from CurrentFileName or ForceCue
                // is set, or when no graph is built. Cue also sets CurrentFileName, and ClosePlayback clears it to null.
                if (this.CurrentFileName != this.FileName || ForceCue || m_objMediaControl == null)
                    this.PrepareToPlayback(out hr, videoWindowHandle, videoWindowRectangle, notifyWindowHandle);
                else//if we are already have this file in the graph we dont need the preparetoplayback so we can use the old hr of the first time.
                    hr = DsHlp.S_OK;////0 is success. 

                // Both tests accept the same values because S_OK is 0. StopWhenReady pauses the
                // graph so a frame can be rendered, then stops it.
                if ((hr >= 0) && (hr >= DsHlp.S_OK))
                {
                    hr = m_objMediaControl.StopWhenReady();
                    m_CurrentStatus = MediaStatus.FilePreview;
                    // CurrentFileName is updated only after a successful preparation, so a failed
                    // preparation forces a rebuild next time.
                    this.CurrentFileName = this.m_FileName;
                }

                return (hr >= 0); //true for success
            }
            catch (Exception excp)
            {
                throw new COMException("DirectShow.NET\r\nCould not start file preview. See InnerException for Details!\r\n", excp);
            }
        }

        /// <summary>Play a clip (file).</summary>
        /// <param name="videoWindowHandle">Handle of video panel.</param>
        /// <param name="videoWindowRectangle">Client rectangle of video panel.</param>
        /// <param name="notifyWindowHandle">Handle of window that gets DShow notifications.</param>
        /// <returns>true if successful, false if unsuccessful</returns>
        public bool Play(IntPtr videoWindowHandle, Rectangle videoWindowRectangle, IntPtr notifyWindowHandle)
        {
            // Failures inside preparation or Run are rethrown wrapped in a COMException.
            try
            {
                int hr;

                // This is the same reuse rule as FilePreview, without a force flag, but a missing graph is always built.
                if (this.CurrentFileName != this.FileName || m_objMediaControl == null)
                    this.PrepareToPlayback(out hr, videoWindowHandle, videoWindowRectangle, notifyWindowHandle);
                else//if we are already have this file in the graph we dont need the preparetoplayback so we can use the old hr of the first time.
                    hr = DsHlp.S_OK;////0 is success. 

                // Run is only called when preparation succeeded or the loaded graph was reused;
                // status and CurrentFileName change only if Run succeeds.
                if (hr >= 0)
                {


                    hr = m_objMediaControl.Run();
                    if (hr >= 0)
                    {
                        m_CurrentStatus = MediaStatus.Running;
                        this.CurrentFileName = this.m_FileName;
                    }
                }

                return (hr >= 0); //true for success
            }
            catch (Exception excp)
            {
                throw new COMException(String.Format("DirectShow.NET{0}Could not start clip. See InnerException for Details!{0}", Environment.NewLine), excp);
            }
        }

        /// <summary>Check DirectX version by checking existence of DirectX .dll's.</summary>
        /// <returns>true: DirectX .dll's installed, false: otherwise)</returns>
        private bool CheckDXVersion()
        {
            // Only the existence of this file in the system directory is checked. No version is
            // read. A system directory that is not absolute (Mono's is empty) counts from the
            // program's folder, not from the working folder that a profile export moves.
            String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Environment.SystemDirectory, "dpnhpast.dll");
            // Path.Combine discards BaseDirectory whenever SystemDirectory is an absolute path, so
            // on Windows the file is looked up directly in the system folder.
            if (!File.Exists(path))
            {
                m_lastErrorType = ErrorType.DirectXNotInstalled;
                return false;
            }
            else
                return true;
        }

        #endregion //Play-related members

        #region Debug-Helper methods
        /////////////////
        /// Debugging methods

        [Conditional("DEBUG")]
        public void PrintCompressorList()
        {
            // The Conditional attribute removes calls to this method from builds without DEBUG.
            // Files are written relative to the working directory and overwritten each time.
            if (!m_dxReady)
                return;

            using (StreamWriter sw = new StreamWriter("Video Codec's.txt"))
            {
                sw.Write(CreateVideoCodecList());
            }

            // The audio list is only written when an audio device has been selected.
            if (m_audioDevice != null)
            {
                using (StreamWriter sw = new StreamWriter("Audio Codec's.txt"))
                {
                    sw.Write(CreateAudioCodecList());
                }
            }
        }

        public string CreateVideoCodecList()
        {
            if (!m_dxReady)
                return String.Empty;

            StringBuilder sb = new StringBuilder();
            // Each compressor produces a separator line, "index. Name :", its ToString text and
            // its moniker string. For example, the first entry starts with "0. " followed by its
            // name.
            for (byte i = 0; i < m_filters.VideoCompressors.Count; i++)
            {
                sb.Append("-----------------------------------------------------------------------" + Environment.NewLine);
                sb.Append(i + ". " + m_filters.VideoCompressors[i].Name + " :" + Environment.NewLine);
                sb.Append(m_filters.VideoCompressors[i].ToString() + Environment.NewLine);
                sb.Append(m_filters.VideoCompressors[i].MonikerString + Environment.NewLine + Environment.NewLine + Environment.NewLine);
            }

            return sb.ToString();
        }

        public string CreateAudioCodecList()
        {
            // Returns an empty string when DirectX was not found or no audio device is selected.
            if (!m_dxReady)
                return String.Empty;
            if (m_audioDevice != null)
            {
                StringBuilder _sb = new StringBuilder(); 
                for (byte i = 0; i < m_filters.AudioCompressors.Count; i++)
                {
                    _sb.Append("-----------------------------------------------------------------------" + Environment.NewLine);
                    _sb.Append(i + ". " + m_filters.AudioCompressors[i].Name + " :" + Environment.NewLine);
                    _sb.Append(m_filters.AudioCompressors[i].ToString() + Environment.NewLine);
                    _sb.Append(m_filters.AudioCompressors[i].MonikerString + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                }

                return _sb.ToString();
            }
            return String.Empty;
        }
        #endregion
    }

    #endregion //DirectXCapture
}
