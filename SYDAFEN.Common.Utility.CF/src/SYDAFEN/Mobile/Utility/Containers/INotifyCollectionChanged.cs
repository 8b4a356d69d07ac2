namespace SYDAFEN.Mobile.Utility.Containers {
    /// <summary>
    /// An object that can notify if a collection has been changed.
    /// </summary>
    public interface INotifyCollectionChanged {
        /// <summary>
        /// Occurs when the collection is changed.
        /// </summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }


    /// <summary>
    /// Collection Changed Events
    /// </summary>
    public enum NotifyCollectionChangedAction {
        /// <summary>
        /// The action tells handlers how to read the arguments' Item and Index; Replace carries an
        /// Index of -1.
        /// </summary>
        Add,
        Remove,
        Replace,
        Move,
        Reset
    }

    /// <summary>
    /// The event handler
    /// </summary>
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
