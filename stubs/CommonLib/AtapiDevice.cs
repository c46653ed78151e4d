// Replacement for the maker's shared library Obremex.CommonLib (not to be had): facts about the
// disks.
using System.IO;

namespace Obremex.CommonLib.Hardware
{
    public static class AtapiDevice
    {
        /// <summary>
        /// The bytes free for the current user on the drive, e.g. "D:\" or "/".
        /// </summary>
        public static ulong GetFreeSpace(string drive)
        {
            return (ulong)new DriveInfo(drive).AvailableFreeSpace;
        }
    }
}
