namespace SYDAFEN.Common.Utility.Memory
{
    /// <summary>
    /// Wraps the native GlobalMemoryStatus call.
    /// </summary>
    public static class Memory
    {
        /// <summary>
        ///     Global memory status class implemented using <see cref="Kernel32Api" />
        /// </summary>
        /// <returns></returns>
        public static MemoryStatus Status()
        {
            var mem = new MemoryStatus();
            // The call fills the whole struct, so the earlier new value is overwritten.
            Kernel32Api.GlobalMemoryStatus(out mem);

            return mem;
        }
    }
}
