using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Memory
{
    public static class Kernel32Api
    {
        /// <summary>
        /// Win32 call that fills status; the caller sets its length first.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern void GlobalMemoryStatusEx(ref MemoryStatus status);
    }
}
