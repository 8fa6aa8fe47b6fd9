/*
 * Drives an EncoderController on a worker thread and turns its events into formatted entries in a
 * shared FFMPEG_ThreadData queue. The constructor configures the encoder and attaches three
 * handlers before Run starts the blocking encode. During encoding, each encoder status tick drains
 * the encoder's pending data into display strings. The exit event posts a final message chunk with
 * an Exited status. Abort can end the run from outside.
 */
using System;
using System.Diagnostics;

using solmerel.NET.Compressing;
using solmerel.NET.Compressing.FFMPEG;
using solmerel.NET.Processing;
using solmerel.NET.Threading;

using NorveBex.Core.Tools;

namespace NorveBex.Controls.TabUserControls
{
	public class FFMPEG_Thread : ThreadBase
	{
		EncoderData.DataChunk _dchunk;
		FFMPEG_ThreadData _threadData;
		EncoderController _Encoder;
		public EncoderController Encoder
		{
			get { return _Encoder; }
		}

		public FFMPEG_Thread(FFMPEG_ThreadData threadData, TargetFiles targetFiles, bool injectMetaData, bool verbose)
		{
			// Rejects a null queue up front, because every event handler writes into it and would
			// otherwise fail later on the encoder's thread.
			if (threadData == null)
			{
				throw new ArgumentException("ThreadData can not be null!", "threadData");
			}
			
			this._threadData = threadData;
			
			_Encoder = new EncoderController();
			_Encoder.AddTagetFiles(targetFiles);
			_Encoder.InjectMetaData = injectMetaData;
			_Encoder.Verbose = verbose;
			_Encoder.EncoderStatusTick += new solmerel.NET.Compressing.StatusTickHandler(Encoder_EncoderStatusTick);
			_Encoder.Exited += new ProcessControllerBase.ProcessExitHandler(Encoder_Encoded);
			_Encoder.EncoderExit += new ExitHandler(Encoder_EncoderExit);
		}

		/// <summary>
		/// Returns NormalExit whenever Encode returns without throwing; success or failure of the
		/// encode itself reaches listeners through Encoder_EncoderExit.
		/// </summary>
		public override int Run()
		{
			//
			// NOTE - This method stalls untill finished!
			//		  All event calls are on another thread
			//

			//FFMPEG (blocking call)
			_Encoder.Encode(true);

			
			//terminate
			_Encoder.Dispose();
			return StatusTickArgs.NormalExit;
		}
		public bool Abort()
		{
			// Reports success only when the encoder accepts the abort and is no longer running;
			// only then are an empty chunk and an AbortExit tick posted.
			if (_Encoder.Abort() && !_Encoder.EncoderRunning)
			{
				_threadData.AddDataChunk(FFMPEG_ThreadData.DataChunk.Empty);
				
				FireStatusTick(StatusTickArgs.States.Exited, StatusTickArgs.AbortExit);

				return true;
			}
			return false;
		}

		private void Encoder_EncoderStatusTick(object sender, StatusTickEventArgs e)
		{
			_dchunk = EncoderData.DataChunk.Empty;
			// The read lock is held for the whole drain and released in finally even if formatting
			// throws; exceptions are traced and swallowed so they do not propagate into the
			// encoder's event.
			_Encoder.EncoderData.ReadLock();
			try
			{
				while (_Encoder.EncoderData.GetDataChunk(ref _dchunk))
				{
					// Example: Frame 1500 at frame rate 25 gives "60.0 s"; with a frame rate of 0
					// the fallback 30 gives "50.0 s". Size is multiplied by 1024 before
					// formatting, so 2048 becomes 2,097,152 bytes. Zero values yield empty
					// strings.
					_threadData.AddDataChunk(new FFMPEG_ThreadData.DataChunk(_dchunk.OutputStreamLine + Environment.NewLine,
					                                                         _dchunk.Frame > 0 ? _dchunk.Frame.ToString("###,###,###,### f") : string.Empty,
					                                                         _dchunk.Frame > 0 ? Math.Round((double)_dchunk.Frame / (_Encoder.VideoFrameRate > 0 ? _Encoder.VideoFrameRate : 30), 1).ToString("###,###,###,##0.0 s") : string.Empty,
					                                                         _dchunk.Size > 0 ? FileLengthFormatter.GetFileLengthFormat((long)_dchunk.Size * 1024) : string.Empty,
					                                                         _dchunk)
					                         );
					FireStatusTick(StatusTickArgs.States.Running);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex, "FFMPEG_Thread - Exception during EncoderStatusTick occured!");
			}
			finally
			{
				_Encoder.EncoderData.ReadRelease();
			}
		}
		/// <summary>
		/// The encoder's Exited event becomes a Started status tick with no exit code.
		/// </summary>
		private void Encoder_Encoded(object sender)
		{
			FireStatusTick(StatusTickArgs.States.Started, StatusTickArgs.None);
		}
		private void Encoder_EncoderExit(ExitArgs e)
		{
			// Both branches post the same message chunk; only the exit code differs, NormalExit
			// without errors and StopExit with errors.
			if (!e.Errors)
			{
				_threadData.AddDataChunk(new FFMPEG_ThreadData.DataChunk(e.Message + Environment.NewLine,
				                                                         string.Empty,
				                                                         string.Empty,
				                                                         string.Empty,
				                                                         EncoderData.DataChunk.Empty));
				FireStatusTick(StatusTickArgs.States.Exited, StatusTickArgs.NormalExit);
			}
			else
			{
				_threadData.AddDataChunk(new FFMPEG_ThreadData.DataChunk(e.Message + Environment.NewLine,
				                                                         string.Empty,
				                                                         string.Empty,
				                                                         string.Empty,
				                                                         EncoderData.DataChunk.Empty));
				FireStatusTick(StatusTickArgs.States.Exited, StatusTickArgs.StopExit);
			}
		}
	}
}
