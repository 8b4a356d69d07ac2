namespace SYDAFEN.Common.Utility.Memory
{
    /// <summary>
    /// Field order and int sizes must match the native layout; reordering them corrupts the fields
    /// the native call fills.
    /// </summary>
    public struct MemoryStatus
    {
        /// <summary>
        /// The native API's length field.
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
