/*
 * Holds a message string and a first-in first-out queue of DataChunk values shared between
 * threads, guarded by the reader-writer lock from SharedData. Writers set the message, enqueue or
 * replace the queue under the writer lock; GetDataChunk dequeues under a reader lock plus a
 * monitor on the queue.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace solmerel.NET.Processing
{
	#region Shared Queue Data Class
    public class ControllerBaseData : SharedData
    {
        #region Data Chunk struct
        public struct DataChunk
        {
            public readonly string OutputStreamLine;

            /// <summary>
            /// Set once by the static constructor to a chunk wrapping string.Empty.
            /// </summary>
            public static readonly DataChunk Empty;

            static DataChunk()
            {
                Empty = new DataChunk(string.Empty);
            }

            public DataChunk(string StreamLine)
            {
                OutputStreamLine = StreamLine;
            }

            public override string ToString()
            {
                return OutputStreamLine;
            }

        }
        #endregion

        private string sMsg = "";
        private System.Collections.Queue dataq = new System.Collections.Queue();

        public string Message
        {
            get
            {
                ReadLock();
                string val = sMsg;
                ReadRelease();
                return val;
            }
            set
            {
                WriteLock();
                sMsg = value;
                WriteRelease();

            }
        }

        /// <summary>
        /// Returns false and leaves newdata untouched when the queue is empty; otherwise hands back
        /// the oldest chunk.
        /// </summary>
        public bool GetDataChunk(ref DataChunk newdata)
        {
            bool ret = false;
            ReadLock();
            // Readers may run at once: the dequeue itself is one at a time.
            lock (dataq)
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

        public void ClearData()
        {
            WriteLock();
            // The new queue replaces the old one under the writer lock, so no reader is inside
            // GetDataChunk's lock on the old instance at that moment.
            dataq = new System.Collections.Queue();
            WriteRelease();
        }
        public ControllerBaseData()
            : base()
        { }
    }
    #endregion
}
