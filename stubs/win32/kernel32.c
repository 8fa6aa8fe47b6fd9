/* Stand-in for the kernel32.dll function GetDiskFreeSpaceEx (free space of the disk holding a
   path), built into libwin32.so and mapped by a dllmap in NorveBex.exe.config. */
#include <sys/statvfs.h>

int GetDiskFreeSpaceEx(const char *directory, long long *freeBytesAvailableToCaller,
                       long long *totalNumberOfBytes, long long *totalNumberOfFreeBytes)
{
    struct statvfs fs;

    if (statvfs(directory, &fs) != 0)
        return 0;

    *freeBytesAvailableToCaller = (long long)fs.f_bavail * fs.f_frsize;
    *totalNumberOfBytes = (long long)fs.f_blocks * fs.f_frsize;
    *totalNumberOfFreeBytes = (long long)fs.f_bfree * fs.f_frsize;
    return 1;
}
