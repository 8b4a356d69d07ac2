/*
 * Exposes the native GlobalMemoryStatus function from coredll so managed code can fill a
 * MemoryStatus snapshot.
 */
using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Memory {
    /// <summary>
    /// See: http://msdn.microsoft.com/en-us/library/aa452493.aspx
    /// </summary>
    public static class Kernel32Api {
        [DllImport("coredll", EntryPoint = "GlobalMemoryStatus")]
        public static extern void GlobalMemoryStatus(out MemoryStatus status);
    }
}
