/*
 * Reports how many bytes a working directory tree uses and how much free space the drive the
 * application started from has. UsedDiskSpace clears a running total held in a field, then
 * readDirectoryLength walks the tree recursively and adds each file's size to that field.
 * WorkingDriveSpace asks the Windows kernel32 GetDiskFreeSpaceEx call about the startup drive. The
 * record and output directory properties only store paths. Because the total is instance state,
 * overlapping UsedDiskSpace calls on one object share it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace NorveBex.Data
{
    /// <summary>
    /// Access to NorveBex physical Working Directories, like: Media data ... etc.
    /// </summary>
    /// 
    public sealed class WorkingDirectories: IDisposable
    {

        private DirectoryInfo _DirectoryInfo;
        string _RecordDirectory;
        string _OutputDirectory;

        public string RecordDirectory
        {
            get { return _RecordDirectory; }
            set { _RecordDirectory = value; }
        }

        public string OutputDirectory
        {
            get { return _OutputDirectory; }
            set { _OutputDirectory = value; }
        }

        public DirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }

        [DllImport("kernel32.dll")]
        static extern bool GetDiskFreeSpaceEx(string Drive, out long
            FreeBytesAvailableToCaller, out long TotalNumberOfBytes, out long TotalNumberOfFreeBytes);
       
        public static string  RootDriveLetter
        {
            get {
                string startUp = System.Windows.Forms.Application.StartupPath;
                string rt = Directory.GetDirectoryRoot(startUp);
                // Keeps the drive part of the root in lower case, so a root of "C:\" becomes "c:".
                // A root shorter than two characters is only lowercased.
                return (rt.Length < 2 ? rt : rt.Substring(0, 2)).ToLower();
            }
        }

       
        private FileInfo[] usedDiskSpaceFileInfo;
        private long usedDiskSpaceLength;
        /// <summary>
        /// Adds to usedDiskSpaceLength and never resets it, so the caller must zero the field
        /// first. Each subdirectory is handled by a recursive call.
        /// </summary>
        private void readDirectoryLength(DirectoryInfo _currentDirectoryInfo)
        {
            
            if (_currentDirectoryInfo.Exists)
            {
                usedDiskSpaceFileInfo = _currentDirectoryInfo.GetFiles();
                for(int i = 0; i< usedDiskSpaceFileInfo.Length;i++)
                {
                    if (usedDiskSpaceFileInfo[i].Exists)
                    {
                        usedDiskSpaceLength = usedDiskSpaceLength + usedDiskSpaceFileInfo[i].Length;
                    }
                }
              
            }
            
            // This runs even when the directory is missing. GetDirectories then throws, and the
            // exception ends the whole walk.
            DirectoryInfo[] directoryInfo = _currentDirectoryInfo.GetDirectories();
            foreach (DirectoryInfo directoryInfoItem in directoryInfo)
            {
                readDirectoryLength(directoryInfoItem);
            }


        }

        
        public long UsedDiskSpace
        {
            get {
                // The total must be zeroed here because the recursive walk only adds to it.
                usedDiskSpaceLength = 0;
                // Any exception, such as a directory that cannot be read, stops the walk. The
                // getter then returns the bytes counted so far, not an error.
                try
                {
                    if (_DirectoryInfo != null)
                    {
                        readDirectoryLength(_DirectoryInfo);
                    }
                }
                catch
                {

                }
                return (usedDiskSpaceLength); }
        }

        long freeDiskSpace, totalNumberOfBytes, totalNumberOfFreeBytes;
        public long WorkingDriveSpace
        {
            get {
                try
                {
                    // Uses the free bytes available to the calling user, which quotas can make
                    // smaller than the drive's total free bytes. A failed call returns 0.
                    if (GetDiskFreeSpaceEx(RootDriveLetter,
                        out freeDiskSpace, out totalNumberOfBytes, out totalNumberOfFreeBytes) == true)
                    {
                       return ( freeDiskSpace);
                    }

                    return (0);
                }
                catch (Exception)
                {
                    return (0); 
                }
            }

        }

        ~WorkingDirectories()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposed = false;
        /// <summary>
        /// Only sets the disposed flag, once. No resources are released here.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                
                disposed = true;
            }
        }
    }
}
