/*
 * Holds drive-space readings and a status message that one thread writes and another reads,
 * wrapping every access in the SharedData read or write lock. Readings are queued as DataChunk
 * values and taken out one at a time in arrival order. ClearData replaces the queue with a new
 * empty one instead of emptying it.
 */
using System;
using System.Collections;

using solmerel.NET.Processing;

namespace NorveBex.Controls.Forms
{
	public class DriveSpaceData : SharedData
	{
		protected string sMsg = string.Empty;
		protected Queue dataq = new Queue();

		public string Message
		{
			get
			{
				ReadLock();
				string rString = sMsg;
				ReadRelease();
				return rString;
			}
			set
			{
				WriteLock();
				sMsg = value;
				WriteRelease();
			}
		}

		/// <summary>
		/// Returns false and leaves newdata as it was when the queue is empty, so a caller can loop
		/// until it returns false to drain all pending readings.
		/// </summary>
		public bool GetDataChunk(ref DataChunk newdata)
		{
			bool ret_val = false;
			
			ReadLock();
			if (dataq.Count > 0)
			{
				ret_val = true;
				newdata = (DataChunk)dataq.Dequeue();
			}
			ReadRelease();
			
			return ret_val;
		}
		public void AddDataChunk(DataChunk d)
		{
			WriteLock();
			dataq.Enqueue(d);
			WriteRelease();
		}
		public void ClearData()
		{
			WriteLock();
			dataq = new Queue();
			WriteRelease();
		}

		public struct DataChunk
		{
			public Int64 UsedDiskSpace;
			public Int64 RemainingDiskSpace;
			public Int64 RecordMinutes;
			public DataChunk(Int64 usedDiskSpace, Int64 remainingDiskSpace, Int64 recordMinutes)
			{
				UsedDiskSpace = usedDiskSpace;
				RemainingDiskSpace = remainingDiskSpace;
				RecordMinutes = recordMinutes;
			}
		}
	}
}
