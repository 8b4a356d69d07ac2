using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Memory
{
    public static class Kernel32Api
    {
        /// <summary>
        /// Win32 call that fills status. The struct's int fields overflow for memory sizes above 2
        /// GB, so values may read incorrectly on larger machines.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern void GlobalMemoryStatus(out MemoryStatus status);
    }
}
