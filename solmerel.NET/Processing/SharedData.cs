/*
 * Wraps one ReaderWriterLock in acquire and release methods that derived classes pair around
 * shared state; each acquire waits at most nMsTimeout milliseconds, 1000 by default, before
 * ReaderWriterLock throws ApplicationException.
 */
using System.Threading;
namespace solmerel.NET.Processing
{
    public class SharedData
    {
        protected ReaderWriterLock rwl = new ReaderWriterLock();
        protected int nMsTimeout = 1000;//1 Second

        public SharedData()
        {

        }

        public void WriteLock()
        {
            rwl.AcquireWriterLock(nMsTimeout);
        }

        public void WriteRelease()
        {
            rwl.ReleaseWriterLock();
        }

        public void ReadLock()
        {
            rwl.AcquireReaderLock(nMsTimeout);
        }

        public void ReadRelease()
        {
            rwl.ReleaseReaderLock();
        }

    }
}
