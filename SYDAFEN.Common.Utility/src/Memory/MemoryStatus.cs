namespace SYDAFEN.Common.Utility.Memory
{
    /// <summary>
    /// Field order and sizes must match the native extended layout; reordering them corrupts the
    /// fields the native call fills.
    /// </summary>
    public struct MemoryStatus
    {
        /// <summary>
        /// The native API's length field.
        /// </summary>
        internal uint dwLength;
        public int MemoryLoad;
        public ulong TotalPhysical;
        public ulong AvailablePhysical;
        public ulong TotalPageFile;
        public ulong AvailablePageFile;
        public ulong TotalVirtual;
        public ulong AvailableVirtual;
        public ulong AvailableExtendedVirtual;
    }
}
