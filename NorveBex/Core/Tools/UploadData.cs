/*
 * Carries two independent locked queues between threads: upload status messages and byte-progress
 * readings. Each queue has its own add, get and clear methods. The get methods take one item in
 * arrival order, return false when empty and leave the ref argument unchanged. The clear methods
 * replace the queue with a new empty one.
 */
using System;
using System.Collections;

using solmerel.NET.Processing;

namespace NorveBex.Core.Tools
{
	public class UploadData : SharedData
	{
		protected Queue messageq = new Queue();
		protected Queue dataq = new Queue();

		
		public void AddDataMessage(MessageChunk m)
		{
			WriteLock();
			messageq.Enqueue(m);
			WriteRelease();
		}
		public bool GetMessageChunk(ref MessageChunk newMessage)
		{	
			bool ret_val = false;
			
			ReadLock();
			if (messageq.Count > 0)
			{
				ret_val = true;
				newMessage = (MessageChunk)messageq.Dequeue();
			}
			ReadRelease();
			
			return ret_val;
		}
		public void ClearMessages()
		{
			WriteLock();
			messageq = new Queue();
			WriteRelease();
		}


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

		public struct MessageChunk
		{
			public string Message;
			public bool StartFileUpload;
			public long NextFileSize;

			/// <summary>
			/// This constructor marks the message as the start of a file upload with the given
			/// size; the one-argument constructor clears the flag and sets the size to 0.
			/// </summary>
			public MessageChunk(string message, Int64 nextFileSize)
			{
				Message = message;
				StartFileUpload = true;
				NextFileSize = nextFileSize;
			}
			public MessageChunk(string message)
			{
				Message = message;
				StartFileUpload = false;
				NextFileSize = 0;
			}
		}
		
		/// <summary>
		/// One progress reading, pairing the transferred byte count with the total it is measured
		/// against.
		/// </summary>
		public struct DataChunk
		{
			public long TotalBytes;
			public long TotalBytesTransfered;
			public DataChunk(Int64 totalBytes, Int64 totalBytesTransfered)
			{
				TotalBytes = totalBytes;
				TotalBytesTransfered = totalBytesTransfered;
			}
		}
	}
}
