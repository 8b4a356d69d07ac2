using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Memory;

/// <summary>
/// The memory.
/// </summary>
public static class Memory
{
    /// <summary>
    /// The status.
    /// </summary>
    /// <returns>
    /// The <see cref="MemoryStatus"/>.
    /// </returns>
    public static MemoryStatus Status()
    {
        var status = new MemoryStatus { dwLength = (uint)Marshal.SizeOf(typeof(MemoryStatus)) };
        // Fills the structure through the Kernel32 GlobalMemoryStatusEx call, which reads the
        // length first.
        Kernel32Api.GlobalMemoryStatusEx(ref status);
        return status;
    }
}
