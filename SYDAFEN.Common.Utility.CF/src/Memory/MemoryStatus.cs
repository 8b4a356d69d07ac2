/*
 * Receives the memory figures that Kernel32Api.GlobalMemoryStatus writes through its out
 * parameter.
 */
namespace SYDAFEN.Common.Utility.Memory {
    /// <summary>
    /// See: http://msdn.microsoft.com/en-us/library/aa506815.aspx
    /// </summary>
    public struct MemoryStatus {
        /// <summary>
        /// Fields are marshalled in declared order, so their order and sizes must stay matched to
        /// the native layout.
        /// </summary>
        internal uint dwLength;
        public int MemoryLoad;
        public int TotalPhysical;
        public int AvailablePhysical;
        public int TotalPageFile;
        public int AvailablePageFile;
        public int TotalVirtual;
        public int AvailableVirtual;
    }
}
