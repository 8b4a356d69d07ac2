namespace SYDAFEN.Common.Utility.Memory
{
    /// <summary>
    /// Field order and int sizes must match the native layout; reordering them corrupts the fields
    /// the native call fills.
    /// </summary>
    public struct MemoryStatus
    {
        public int AvailablePageFile;
        public int AvailablePhysical;
        public int AvailableVirtual;
        public int MemoryLoad;
        public int TotalPageFile;
        public int TotalPhysical;
        public int TotalVirtual;
        /// <summary>
        /// The native API's length field.
        /// </summary>
        internal uint dwLength;
    }
}
