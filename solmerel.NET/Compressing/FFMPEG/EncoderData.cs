using System.Collections;
using solmerel.NET.Processing;

namespace solmerel.NET.Compressing.FFMPEG
{
	#region Shared Queue Data Class
	/// <summary>
	/// Queue of the encoder's reports, guarded by the inherited reader-writer lock.
	/// </summary>
	public class EncoderData : SharedData
	{
		#region Data Chunk struct
		public struct DataChunk
		{
			public readonly string OutputStreamLine;
			public readonly long Frame;
			/// <summary>
			/// kB on progress chunks, bytes of the output file on the completion chunk.
			/// </summary>
			public readonly long Size;
			/// <summary> 0-100 of the current file</summary>
			public readonly int Progress;
			public readonly bool FileCompleted;
			public readonly MetaData CurrentFile;

			public static readonly DataChunk Empty;

			static DataChunk()
			{
				Empty = new DataChunk(string.Empty, 0, 0, 0);
			}

			/// <summary>
			/// Posted when encoding of currentFile starts.
			/// </summary>
			public DataChunk(MetaData currentFile)
				: this(currentFile.TargetFileName, 0, 0, 0)
			{
				CurrentFile = currentFile;
			}

			/// <summary>
			/// Posted when currentFile is encoded into fileBytes bytes.
			/// </summary>
			public DataChunk(MetaData currentFile, long fileBytes)
				: this(currentFile.OutPutFileName, 0, fileBytes, 100)
			{
				CurrentFile   = currentFile;
				FileCompleted = true;
			}

			/// <summary>
			/// One status line of the encoder with the values read from it.
			/// </summary>
			public DataChunk(string streamLine, long frame, long sizeKB, int progress)
			{
				OutputStreamLine = streamLine;
				Frame            = frame;
				Size             = sizeKB;
				Progress         = progress;
				FileCompleted    = false;
				CurrentFile      = MetaData.Empty;
			}

			public override string ToString()
			{
				return OutputStreamLine;
			}
		}
		#endregion

		private Queue dataq = new Queue();

		/// <summary>
		/// Returns false and leaves newdata unchanged when the queue is empty. Otherwise it
		/// dequeues the oldest chunk.
		/// </summary>
		public bool GetDataChunk(ref DataChunk newdata)
		{
			bool ret = false;
			ReadLock();
			if (dataq.Count > 0)
			{
				ret = true;
				newdata = (DataChunk)dataq.Dequeue();
			}
			ReadRelease();
			return ret;
		}

		public void AddDataChunk(DataChunk d)
		{
			WriteLock();
			dataq.Enqueue(d);
			WriteRelease();
		}
	}
	#endregion
}
