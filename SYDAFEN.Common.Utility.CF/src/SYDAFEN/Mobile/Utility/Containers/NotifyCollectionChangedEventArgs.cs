namespace SYDAFEN.Mobile.Utility.Containers {
    public class NotifyCollectionChangedEventArgs {
        /// <summary>
        /// The action that was performed on the collection
        /// </summary>
        public NotifyCollectionChangedAction Action { get; private set; }
        /// <summary>
        /// The item (or items) that are affected by the change.
        /// </summary>
        public object Item { get; private set; }
        /// <summary>
        /// For Add, Remove, or Move it is the index where the action occurred.  It is
        /// -1 for Replace.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Values are set only here, and the private setters keep each instance unchanged
        /// afterwards, so one instance can be passed to every handler.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object item, int index) {
            Action = action;
            Item = item;
            Index = index;
        }
    }
}
