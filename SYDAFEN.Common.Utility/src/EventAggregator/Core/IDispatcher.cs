namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Dispatcher interface
    /// </summary>
    public interface IDispatcher
    {
        #region Public Methods

        /// <summary>
        /// The dispatcher invokes the method on =specific thread
        /// </summary>
        /// <param name="method">the method that must be invoked</param>
        /// <param name="arg">the arguments needed by the method</param>
        /// <param name="uiObject">the object in the UI that must be called or null</param>
        /// <returns>weather it has been scheduled for request</returns>
        bool BeginInvoke(System.Delegate method, object arg, object uiObject);
        #endregion
    }
}
