namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    /// <summary>
    /// How a store holds its connection. Both keep one connection per store, opened at first use and
    /// kept open for every later call until the store is disposed; a transaction's connection is handed
    /// back with DoneWithConnection.
    /// </summary>
    public enum ConnectionBehavior
    {
        /// <summary>
        /// The connection stays open when it is handed back.
        /// </summary>
        SingleCachedConnection,

        /// <summary>
        /// The caller decides, when handing the connection back, whether it is closed; the next call
        /// opens it again.
        /// </summary>
        ManualContinuous
    }
}
