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
        var status = new MemoryStatus();
        // Fills the structure through the Kernel32 GlobalMemoryStatus call. The initial instance
        // is replaced by the out argument.
        Kernel32Api.GlobalMemoryStatus(out status);
        return status;
    }
}
