namespace SYDAFEN.Common.Utility.Memory {
    /// <summary>
    /// See: http://msdn.microsoft.com/en-us/library/aa506815.aspx
    /// </summary>
    public struct MemoryStatus {
        /// <summary>
        /// Struct fields marshal in declaration order, so this order decides which native value
        /// lands in each field.
        /// </summary>
        public int AvailablePageFile;
        public int AvailablePhysical;
        public int AvailableVirtual;
        public int MemoryLoad;
        public int TotalPageFile;
        public int TotalPhysical;
        public int TotalVirtual;
        internal uint dwLength;
    }
}
