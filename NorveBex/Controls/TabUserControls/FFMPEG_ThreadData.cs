/*
 * Holds a first-in, first-out queue of DataChunk values that one part of the program adds and
 * another drains, with each access wrapped in the lock pairs inherited from SharedData. DataChunk
 * bundles four strings of encoder output with an EncoderData.DataChunk from the compressing
 * library.
 */
using System.Collections;
using solmerel.NET.Compressing.FFMPEG;
using solmerel.NET.Processing;


namespace NorveBex.Controls.TabUserControls
{
    public class FFMPEG_ThreadData : SharedData
    {
        protected Queue dataq = new Queue();

        /// <summary>
        /// Returns false and leaves newdata untouched when the queue is empty; otherwise it
        /// dequeues the oldest chunk into newdata and returns true, so callers can loop until it
        /// returns false.
        /// </summary>
        public bool GetDataChunk(ref DataChunk newdata)
        {
            bool retval = false;
            ReadLock();
            if (dataq.Count > 0)
            {
                retval = true;
                // The non-generic Queue stores the struct boxed, so this cast unboxes it.
                newdata = (DataChunk)dataq.Dequeue();
            }
            ReadRelease();
            return retval;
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
            // Swaps in a new queue rather than emptying the old one; any pending chunks are
            // dropped.
            dataq = new Queue();
            WriteRelease();
        }

        public struct DataChunk
        {
            private readonly EncoderData.DataChunk encoderData;
            private readonly string encoderOutPut;
            private readonly string encodedFrame;
            private readonly string encodedLength;
            private readonly string encodedBytes;
            /// <summary>
            /// Has all four strings empty, paired with the library's own empty chunk, and is set
            /// once by the static constructor.
            /// </summary>
            public static readonly DataChunk Empty;
            static DataChunk()
            {
                Empty = new DataChunk(string.Empty, string.Empty, string.Empty, string.Empty,
                                      solmerel.NET.Compressing.FFMPEG.EncoderData.DataChunk.Empty);
            }

            public DataChunk(string encoderOutPut, string encodedFrame, string encodedLength, string encodedBytes, EncoderData.DataChunk encoderData)
            {
                this.encoderOutPut = encoderOutPut;
                this.encodedFrame = encodedFrame;
                this.encodedLength = encodedLength;
                this.encodedBytes = encodedBytes;
                this.encoderData = encoderData;
            }

            public string EncoderOutPut
            {
                get { return encoderOutPut; }
            }

            public string EncodedFrame
            {
                get { return encodedFrame; }
            }

            public string EncodedLength
            {
                get { return encodedLength; }
            }

            public string EncodedBytes
            {
                get { return encodedBytes; }
            }

            public EncoderData.DataChunk EncoderData
            {
                get { return encoderData; }
            }
        }
    }
}
