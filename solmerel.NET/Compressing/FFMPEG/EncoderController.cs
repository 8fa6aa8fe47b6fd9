/*
 * Runs a bundled encoder executable to convert a queue of source files into FLV output, optionally
 * followed by a metadata-injection tool on each result, and reports progress to subscribers. The
 * constructor unpacks the tools into a per-instance temp folder. Encode then drives EncodeFiles,
 * which for each queued MetaData builds a command line in the inherited Arguments builder, starts
 * the process and waits for it. While the encoder runs, the base raises ProcessStatusTick. Its
 * handler parses the stderr status lines into frame, size and percentage values, stores them in
 * EncoderData and raises EncoderStatusTick, marshalled onto SynchrozingObject's thread when
 * needed. EncoderExit reports the outcome of the batch.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Runtime.CompilerServices;

using solmerel.NET.Processing;
using solmerel.NET.Resources;

using System.Reflection;

namespace solmerel.NET.Compressing.FFMPEG
{
	public sealed class EncoderController : ProcessController, IEncoder
	{
		public const string FFMPEG_FILE_EXTENTION = ".flv";

		/// <summary>
		/// Matches one trimmed encoder status line. For example, "frame=  150 fps= 25 q=2.0 size=
		/// 1024kB time=6.00 bitrate=1398.1kbits/s" gives Frame 150 and Size 1024 with SizeUnit
		/// "kB". Because the constructor sets ExplicitCapture, only the named groups capture.
		/// </summary>
		private const string ENCODER_STATE_PATTERN = "^(frame=\\s*(?<Frame>[0-9]+))\\s+(fps=\\s*(?<FPS>[0-9]+))\\s+(q=\\s*(?<Q>[0-9.]+))\\s+(size=\\s*(?<Size>[0-9]+)(?<SizeUnit>\\w+))\\s+(time=\\s*(?<Time>[0-9.]+))\\s+(bitrate=\\s*(?<Bitrate>[0-9.]+)(?<BitrateUnit>kbits/s))$";
		/// <summary>
		/// Cheap substring test run before the regex; a line without it is never parsed as a status
		/// line.
		/// </summary>
		private const string ENCODER_STATE_START   = "frame=";

		#region ffmpegbuilder.exe -> Arguments
		/// <summary>
		/// GenerateEncoderArgs emits -ss before -i, so the offset applies to reading the input
		/// rather than to the output.
		/// </summary>
		private const string csOffset            = "-ss";
		private const string csConvert           = "-i";
		private const string csDeinterlace       = "-deinterlace";
		private const string csSameQualityAsSource = "-sameq";
		private const string csDuration          = "-t";
		private const string csVideoBitRate      = "-b";
		private const string csVideoFrameRate    = "-r";
		private const string csVideoScaleBlur    = "-qblur 1.0";
		private const string csSize              = "-s";
		private const string csAudioBitRate      = "-ab";
		private const string csAudioSamplingRate = "-ar";
		private const string csAudioChannel      = "-ac";
		private const string csNotDefined        = "N/A";
		
		
		//FLV -> METADATA
		private const string csTitle             = "-title";
		private const string csTimeStamp         = "-timestamp";
		private const string csAuthor            = "-author";
		private const string csCopyright         = "-copyright";
		private const string csComment           = "-comment";
		
		private const string csMaxFileSize       = "-fs"; //max Filesize in bytes
		private const string csOverwrite         = "-y";
		#endregion

		/// <summary>
		/// Relative to the temp directory, which gives a subfolder "cm\" under Path.GetTempPath().
		/// Each instance uses its own folder below it.
		/// </summary>
		private const string cAppPath = "cm\\";
		private const string cFFMpegEncoder = "encoder2.bin";
		private const string cFFMpegEncoderDLL = "pthreadGC2.dll";
		private const string cFFMpegMetaDataInjecor = "mdi.bin"; 
		/// <summary>
		/// Produces injector switches such as -Title:"My clip"; InsertString has already quoted the
		/// value.
		/// </summary>
		private const string cFLVMetaDataFormat = "-{0}:{1}";


		private TargetFiles      _TargetFiles;
		private FileInfo         _TargetFileInfo;

		private EncoderData      _EncoderData;

		private Thread           _WorkerThread;
		private Control          _ConsumerControl;
		/// <summary>
		/// Frame count of the file being encoded, taken from its MetaData and used as the divisor
		/// for the percentage.
		/// </summary>
		private double           _ExpectedFrames;
		
		private bool             _InjectMetaData;
		private bool             _Encoded;
		private bool             _Verbose;

		/// <summary>
		/// Per-instance tool folder ending in a backslash, so file names are appended to it
		/// directly.
		/// </summary>
		private readonly string  FFMpegEncoderDirectory;
		
		/// <summary>
		/// Parse state: m_frame, m_bytes and m_progress keep the last successfully parsed values,
		/// so a line that fails to parse reuses them in the next data chunk.
		/// </summary>
		private Regex            m_encoderOutputRegex;
		private Match            m_encoderOutputMatch; 
		private int              m_frame;
		private int              m_progress;
		private long             m_bytes;
		
		private ControllerBaseData.DataChunk m_dChunk;
		/// <summary>
		/// Held while the output handler appends status data and raises the tick, so ticks from
		/// that handler do not interleave.
		/// </summary>
		private object                       m_syncRoot;

		private StatusTickHandler            statusTickHandler;
		private ExitHandler                  exitHandler;
		
		
		/// <summary>
		/// Synchronized accessors lock on this instance while combining delegates, so concurrent
		/// subscribe and unsubscribe calls do not lose handlers.
		/// </summary>
		public event StatusTickHandler EncoderStatusTick
		{
			[ MethodImpl(MethodImplOptions.Synchronized) ]
			add    { this.statusTickHandler = ( StatusTickHandler ) Delegate.Combine( this.statusTickHandler, value);    }

			[ MethodImpl(MethodImplOptions.Synchronized) ]
			remove { this.statusTickHandler = ( StatusTickHandler ) Delegate.Remove(  this.statusTickHandler, value);    }
		}
		public event ExitHandler EncoderExit
		{
			[ MethodImpl(MethodImplOptions.Synchronized) ]
			add    { this.exitHandler = ( ExitHandler ) Delegate.Combine ( this.exitHandler, value );       }

			[ MethodImpl(MethodImplOptions.Synchronized) ]
			remove { this.exitHandler = ( ExitHandler ) Delegate.Remove  ( this.exitHandler, value );       }
		}
		
		public bool InjectMetaData
		{
			get { return this._InjectMetaData; }
			set { this._InjectMetaData = value;}
		}

		public EncoderData EncoderData
		{
			get { return this._EncoderData; }
		}
		
		public Control SynchrozingObject
		{
			get { return this._ConsumerControl; }
			set { this._ConsumerControl = value; }
		}

		public bool Encoded
		{
			get { return this._Encoded; }
		}

		public bool Verbose
		{
			get { return this._Verbose; }
			set { this._Verbose = value; }
		}

		/// <summary>
		/// Reports running by whether the base's OutPutTimer currently holds a timer; Encode and
		/// FreeResources both depend on this.
		/// </summary>
		public bool EncoderRunning
		{
			get { return this.OutPutTimer.Timer != null; }
		}
		
		
		#region IEncoder
		object IEncoder.GetEncoder
		{
			get { return this; }
		}
		

		bool IEncoder.Encoded
		{
			get { return this._Encoded; }
		}
	

		/// <summary>
		/// These properties feed GenerateEncoderArgs. Numeric ones are emitted only when above
		/// zero, and VideoSize only when not empty, so the defaults leave those switches out.
		/// </summary>
		double _dOffset = 0;
		public double Offset
		{
			get { return this._dOffset; }
			set { this._dOffset = value; }
		}
		
		bool _bDeinterlace = false;
		public bool Deinterlace
		{
			get { return this._bDeinterlace; }
			set { this._bDeinterlace = value; }
		}

		bool _bSameQualityAsSource = false;
		public bool SameQualityAsSource
		{
			get { return this._bSameQualityAsSource; }
			set { this._bSameQualityAsSource = value;}
		}

		int _iVideoBitRate = 0;
		public int VideoBitRate
		{
			get { return this._iVideoBitRate; }
			set { this._iVideoBitRate = value;}
		}

		/// <summary>
		/// EncodeFiles overwrites the default of 30 for each file with that file's frame rate
		/// rounded to two decimals.
		/// </summary>
		double _dVideoFrameRate = 30;
		public double VideoFrameRate
		{
			get { return this._dVideoFrameRate; }
			set { this._dVideoFrameRate = value;}
		}

		bool _bVideoScaleBlur = false;
		public bool VideoScaleBlur
		{
			get { return this._bVideoScaleBlur; }
			set { this._bVideoScaleBlur = value;}
		}

		double _dDuration = 0;
		public double Duration
		{
			get { return this._dDuration; }
			set { this._dDuration = value;}
		}
		

		string _sVideoSize = string.Empty;
		/// <summary>
		/// e.g. "352x288".
		/// </summary>
		public string VideoSize
		{
			get { return this._sVideoSize; }
			set { this._sVideoSize = value;}
		}
		

		int _iAudioBitRate = 0;
		public int AudioBitRate
		{
			get { return this._iAudioBitRate; }
			set { this._iAudioBitRate = value;}
		}

		long _lAudioSamplingRate = 0;
		public long AudioSamplingRate
		{
			get { return this._lAudioSamplingRate; }
			set { this._lAudioSamplingRate = value;}
		}

		byte _byAudioChannel = 0;
		public byte AudioChannel
		{
			get { return this._byAudioChannel; }
			set { this._byAudioChannel = value;}
		}
		#endregion	
		

		public EncoderController()
		{
			// The bundled tools are unpacked here, into a folder of this instance, each time an
			// instance is created. Dispose(true) deletes this whole folder again.
			FFMpegEncoderDirectory = Path.GetTempPath() + cAppPath + Guid.NewGuid().ToString("N") + "\\";
			if( !Directory.Exists(FFMpegEncoderDirectory) )
				Directory.CreateDirectory(FFMpegEncoderDirectory);

			try
			{
				// Each tool is extracted under its plain name; a failure in any of them is
				// rethrown as an ApplicationException with the original as inner exception.
				ExtractResource(cFFMpegEncoder, FFMpegEncoderDirectory);
				ExtractResource(cFFMpegEncoderDLL, FFMpegEncoderDirectory);
				ExtractResource(cFFMpegMetaDataInjecor, FFMpegEncoderDirectory);
			}
			catch( Exception ex)
			{
				throw new ApplicationException("Extraction of the encoder executables failed!",ex);
			}


			// Placeholder thread; Encode builds a fresh one for each threaded run.
			this._WorkerThread   = new Thread(new ThreadStart(EncodeFiles));
		
			this._TargetFiles    = new TargetFiles();

			this._EncoderData    = new EncoderData();

			// Subscribes the output parser; FreeResources removes it again.
			ProcessStatusTick   += new ProcessStatusTickHandler(this.EncoderController_ProcessStatusTick);

			m_syncRoot = new object();

			this._InjectMetaData = false;

			this.m_encoderOutputRegex   = new Regex( ENCODER_STATE_PATTERN, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.ExplicitCapture | RegexOptions.Singleline );
		}

		/// <summary>
		/// Copies every manifest resource whose name contains resourceName to directory +
		/// resourceName, so if several names match, later ones overwrite earlier ones. Throws
		/// FileNotFoundException when no file was written.
		/// </summary>
		private static void ExtractResource(string resourceName, string directory)
		{
			foreach(string res in Assembly.GetExecutingAssembly().GetManifestResourceNames())
				if( res.IndexOf(resourceName ) > -1)
					RessourceExtractor.ExtractFile(Assembly.GetExecutingAssembly(),res,directory + resourceName);

			if( !File.Exists( directory + resourceName ))
				throw new FileNotFoundException("Encoder executable not found in Assembly!",resourceName);
		}

		public void AddTagetFile(MetaData Data)
		{
			this._TargetFiles.Add( Data );
		}


		/// <summary>
		/// Replaces the whole queue with the given collection rather than appending to it.
		/// </summary>
		public void AddTagetFiles(TargetFiles TargetFiles)
		{
			if(this._TargetFiles == null)
				throw new ArgumentException("TargetFiles");
			
			this._TargetFiles = TargetFiles;
		}
	
		/// <summary>
		/// Last command line built, or empty before the first build.
		/// </summary>
		public string CurrentArguments
		{
			get
			{
				if(this.Arguments != null)
					return this.Arguments.ToString();
				return string.Empty;
			}
		}

		
		/// <summary>
		/// Joins switches with single spaces and no leading space, e.g. "-i" then "-y" gives "-i
		/// -y".
		/// </summary>
		private void AppendSwitch( string Argument )
		{
			this.Arguments.Append( ( this.Arguments.Length > 0 ? " " : string.Empty ) + Argument );
		}


		/// <summary>
		/// Value is formatted with ToString, so doubles follow the current culture's number format.
		/// </summary>
		private void AppendCommand( string Command, object Value )
		{
			this.AppendSwitch( Command + " " + Value.ToString() );
		}

		/// <summary>
		/// Wraps a value in quotes and escapes embedded quotes with a backslash. An empty string
		/// yields the unquoted N/A, and null yields two quotes with nothing between them.
		/// </summary>
		private string InsertString( string Target )
		{	
			if( Target != string.Empty )
				return '"' + ( Target == null ? Target : Target.Replace( "\"", "\\\"" ) ) + '"';

			return EncoderController.csNotDefined;
		}

		/// <summary>
		/// Builds the encoder command line in a fixed option order, e.g. Offset 5 and VideoBitRate
		/// 500 give -ss 5 -i "in.avi" ... -b 500Kb. The line always ends with the metadata
		/// switches, the -fs limit, -y and the quoted output file, which must stay last. It also
		/// records the expected frame count used for progress.
		/// </summary>
		private void GenerateEncoderArgs( MetaData Data )
		{
			this.Arguments = new StringBuilder();

			if( this._dOffset > 0)
				this.AppendCommand( EncoderController.csOffset, this._dOffset );

			this.AppendCommand( EncoderController.csConvert, InsertString(Data.TargetFileName) );

			if( this._bDeinterlace )
				this.AppendSwitch( EncoderController.csDeinterlace );
			
			if( this._bSameQualityAsSource )
				this.AppendSwitch( EncoderController.csSameQualityAsSource );

			if( this._dDuration > 0)
				this.AppendCommand( EncoderController.csDuration, this._dDuration );

			if( this._iVideoBitRate > 0 )
				this.AppendCommand( EncoderController.csVideoBitRate, this._iVideoBitRate.ToString() + "Kb" );

			if( this._dVideoFrameRate > 0)
				this.AppendCommand( EncoderController.csVideoFrameRate, this._dVideoFrameRate );

			if( this._bVideoScaleBlur)
				this.AppendSwitch( EncoderController.csVideoScaleBlur );

			if( this._sVideoSize != string.Empty)
				this.AppendCommand( EncoderController.csSize, this._sVideoSize );


			if( this._iAudioBitRate > 0 )
				this.AppendCommand( EncoderController.csAudioBitRate, this._iAudioBitRate );

			if( this._lAudioSamplingRate > 0)
				this.AppendCommand( EncoderController.csAudioSamplingRate, this._lAudioSamplingRate );

			if( this._byAudioChannel > 0)
				this.AppendCommand( EncoderController.csAudioChannel, this._byAudioChannel );


			this.AppendCommand( EncoderController.csTitle, InsertString(Data.Part));

			// The timestamp is the current UTC time, formatted by DateTime.ToString with the
			// current culture.
			this.AppendCommand(EncoderController.csTimeStamp, InsertString(DateTime.Now.ToUniversalTime().ToString() ));

			this.AppendCommand( EncoderController.csAuthor, InsertString(Data.Author) );
			
			this.AppendCommand( EncoderController.csCopyright, InsertString(Data.Copyright) );
			
			this.AppendCommand( EncoderController.csComment, InsertString(Data.FileStamp) );

			// Fixed size cap of 45000000 bytes passed to the encoder.
			this.AppendCommand( EncoderController.csMaxFileSize, "45000000");

			this.AppendSwitch( EncoderController.csOverwrite );
			this.AppendSwitch( InsertString(Data.OutPutFileName) );


			this._ExpectedFrames   = Data.ExpectedFrames;
			this._TargetFileInfo   = new FileInfo( Data.TargetFileName );
		}


		/// <summary>
		/// Builds the injector command: the leading 'u' command, four -Name:"value" switches, then
		/// the quoted output file; empty fields are sent as N/A.
		/// </summary>
		private void GenerateMetaDataArgs( MetaData Data )
		{
			this.Arguments = new StringBuilder();
			this.Arguments.Append('u');

			this.AppendSwitch( string.Format(EncoderController.cFLVMetaDataFormat, "Title",       this.InsertString(Data.Title))       );
			this.AppendSwitch( string.Format(EncoderController.cFLVMetaDataFormat, "Description", this.InsertString(Data.Description)) );
			this.AppendSwitch( string.Format(EncoderController.cFLVMetaDataFormat, "OwnerURL",    this.InsertString(Data.OwnerURL))    );
			this.AppendSwitch( string.Format(EncoderController.cFLVMetaDataFormat, "OwnerHostIP", this.InsertString(Data.OwnerIP))     );

			this.AppendSwitch( this.InsertString(Data.OutPutFileName));
		}


		/// <summary>
		/// Throws when the queue is empty. With ExecInThread the batch runs on a new named thread,
		/// but the call joins it and returns only after the batch ends; if the encoder is still
		/// running, nothing happens. Otherwise EncodeFiles runs on the caller's thread.
		/// </summary>
		public void Encode( bool ExecInThread )
		{
			if( this._TargetFiles.Count == 0)
				throw new ArgumentNullException("AddTagetFile( MetaData Data )","Es wurde(n) keine ZielDatei(en) angeben!" );

			if( !this.ProcessRunning || !this._WorkerThread.IsAlive )
			{
				if( ExecInThread )
				{
					if( !this.EncoderRunning )
					{
						this._WorkerThread = new Thread( new ThreadStart( this.EncodeFiles ));
						this._WorkerThread.Name     = this.GetType().FullName;
						this._WorkerThread.Start();
						this._WorkerThread.Join();
						return;
					}
				}
				else
					EncodeFiles();
			}
		}


		/// <summary>
		/// Aborts the worker thread first, which lands in EncodeFiles' ThreadAbortException
		/// handler, then lets the base abort the process.
		/// </summary>
		public override bool Abort()
		{
			if( this._WorkerThread != null && this._WorkerThread.IsAlive )
				this._WorkerThread.Abort();

			return base.Abort ();
		}
		
		
		/// <summary>
		/// Handles one queued file per pass, repeating while the queue's Count is above zero. Each
		/// pass encodes, optionally injects and prints metadata, then records the output size if
		/// the file exists. _Encoded reflects only the last pass, and exceptions become EncoderExit
		/// notifications rather than propagating.
		/// </summary>
		private void EncodeFiles()
		{
			try
			{
				do
				{
					this._Encoded        = false;

					if( this._Verbose )
						this.OnUpdateProgress("Encode FLV...");

					this.AppName         = this.FFMpegEncoderDirectory + EncoderController.cFFMpegEncoder;
					this.OutPutRedirectType = OutPutRedirectType.StandartError ; //Encoder outputs stream status at error stream
					
					MetaData temp = this._TargetFiles.Get();
					// e.g. 29.97002997 becomes 29.97.
					this.VideoFrameRate = System.Math.Round( temp.FrameRate, 2 );

					
					// A chunk for the file is posted before encoding starts, so subscribers see
					// the file at once.
					this._EncoderData.AddDataChunk( new EncoderData.DataChunk( temp )  );
					this.OnEncoderStatusTick();


					this.GenerateEncoderArgs( temp );

					if( this._Verbose )
						this.OnUpdateProgress( "Args: " + this.Arguments.ToString() + Environment.NewLine );

					this.Start();
					this.WaitForExit();



					if(this._InjectMetaData)
					{	
						// A missing output file ends the whole batch here; _Encoded is still
						// false, so EncoderExit reports failure.
						if(!File.Exists(temp.OutPutFileName))
							break;

						if( this._Verbose )
							this.OnUpdateProgress( Environment.NewLine + "Update MetaData...");

						this.AppName         = this.FFMpegEncoderDirectory + EncoderController.cFFMpegMetaDataInjecor;
						// The injector reports on standard output, unlike the encoder.
						this.OutPutRedirectType = OutPutRedirectType.StandartOutPut ; 

						this.GenerateMetaDataArgs(temp);
					
						if( this._Verbose )
							this.OnUpdateProgress( "Args: " + this.Arguments.ToString() );
						
						this.Start();
						this.WaitForExit();
					
						if( this._Verbose )
						{
							this.OnUpdateProgress( "MetaData Injected" );
							this.OnUpdateProgress( "Print MetaData..." );
							this.Arguments = new StringBuilder();
							// In verbose mode the injector runs a third time, with the 'p' command
							// on the same file.
							this.Arguments.Append( string.Format("p {0}", this.InsertString(temp.OutPutFileName) ));
							this.Start();
							this.WaitForExit();
						}
					}

					// Success is judged only by the output file existing; its size is then posted
					// as a final chunk.
					if( File.Exists(temp.OutPutFileName) )
					{
						this._Encoded         = true;
						this._TargetFileInfo  = new FileInfo( temp.OutPutFileName );

						this._EncoderData.AddDataChunk( new EncoderData.DataChunk( temp, this._TargetFileInfo.Length ) );
						this.OnEncoderStatusTick();	
					}

				} while( this._TargetFiles.Count > 0 );

				// Sent once for the whole batch, using the flag from the last file.
				if( exitHandler != null )
					if(this._Encoded)
						exitHandler(new ExitArgs("Batch exited!",false));
					else
						exitHandler(new ExitArgs("TargetFile could not be Created!",true));
			}
			catch( ThreadAbortException )
			{
				if( exitHandler != null )
					exitHandler(new ExitArgs("Encoder Thread aborted!",true));
			}
			catch( Exception e)
			{
				if( exitHandler != null )
					exitHandler(new ExitArgs("An unhandled exception occured!" + Environment.NewLine + "Encoder ErrorState: " + e.Message + Environment.NewLine + e.ToString() ,true));
			}

		}


		/// <summary>
		/// Runs on each ProcessStatusTick and drains every buffered output line while holding the
		/// read lock of StatusTickData, releasing it after the loop.
		/// </summary>
		private void EncoderController_ProcessStatusTick()
		{
			this.m_dChunk = ControllerBaseData.DataChunk.Empty;
			this.StatusTickData.ReadLock();

			while (this.StatusTickData.GetDataChunk(ref this.m_dChunk))
			{	
				try
				{
					if(this.m_dChunk.OutputStreamLine.IndexOf(EncoderController.ENCODER_STATE_START) > -1)
					{
						this.m_encoderOutputMatch = m_encoderOutputRegex.Match(m_dChunk.OutputStreamLine.Trim());

						if(this.m_encoderOutputMatch.Success)
						{
							GroupCollection matches = this.m_encoderOutputMatch.Groups;

							this.m_frame  = Convert.ToInt32(matches["Frame"].Value);
							this.m_bytes  = Convert.ToInt64(matches["Size"].Value);
							
							// Percentage of expected frames, e.g. frame 150 of 600 gives 25. With
							// zero expected frames the division throws, and the empty catch keeps
							// the previous progress.
							this.m_progress = Convert.ToInt32(((decimal)this.m_frame/(decimal)this._ExpectedFrames)*100m);		

						}
						
					}
					else if (this.m_dChunk.OutputStreamLine.IndexOf("Could not open") > -1)
					{
						// An input-open error line from the encoder stops both the worker and the
						// process.
						this.Abort();
					}	
				}
				catch {}
					

				// Each non-blank line raises a tick when a handler is subscribed. Only status
				// lines, or every line in verbose mode, are stored in EncoderData.
				if(this.statusTickHandler != null && this.m_dChunk.OutputStreamLine.Trim() != string.Empty)
				{
					lock(this.m_syncRoot)
					{
						if( this._Verbose || this.m_dChunk.OutputStreamLine.IndexOf(EncoderController.ENCODER_STATE_START) > -1)
							this._EncoderData.AddDataChunk( new EncoderData.DataChunk( m_dChunk.OutputStreamLine, (long)this.m_frame, this.m_bytes, this.m_progress ) );

						this.OnEncoderStatusTick();
					}
				}
			}
			
			this.StatusTickData.ReadRelease();
		}


		/// <summary>
		/// When SynchrozingObject is set and this is called from another thread, the handler is
		/// queued with BeginInvoke on that control's thread and this returns without waiting;
		/// otherwise the handler runs inline. The event args are always null.
		/// </summary>
		public void OnEncoderStatusTick()
		{
			if(this.statusTickHandler == null)
				return;

			if(this._ConsumerControl != null && this._ConsumerControl.InvokeRequired)
			{	
				this._ConsumerControl.BeginInvoke(this.statusTickHandler, new object[] { this, null });
				return;
			}

			this.statusTickHandler(this,null);
		}

		/// <summary>
		/// Polls every millisecond until the encoder has stopped, then detaches the parser and
		/// deletes the tool folder with its contents.
		/// </summary>
		private void FreeResources()
		{
			while(this.EncoderRunning)
				Thread.Sleep(1);

			this.ProcessStatusTick -= new ProcessStatusTickHandler(this.EncoderController_ProcessStatusTick);

			if(Directory.Exists(this.FFMpegEncoderDirectory))
				Directory.Delete(this.FFMpegEncoderDirectory, true);
		}
		
		
		/// <summary>
		/// Finalization passes false, so only an explicit Dispose(true) removes the tool folder.
		/// </summary>
		~EncoderController()
		{
			this.Dispose(false);
		}

		public override void Dispose(bool disposing)
		{
			base.Dispose (disposing);

			if(disposing)
				this.FreeResources();
		}
	}
}
