using System;

namespace SYDAFEN.Common.Utility.BaseClass
{
    /// <summary>
    /// Represents a <see cref="Disposable"/> class wrapper.
    /// </summary>
    [Serializable]
    public abstract class Disposable : IDisposable
    {
        /// <summary>
        /// Will check to see if this class instance has been disposed...
        /// </summary>
        protected bool _Disposed;

        #region IDisposable Members

        /// <summary>
        /// OnDisposing runs at most once. The flag is set only after it returns, so if it throws, a
        /// later Dispose tries again. The finalizer still runs OnFinalizing afterwards.
        /// </summary>
        public void Dispose()
        {
            if (!_Disposed)
            {
                //clean up the managed resources in a subordinate class.
                OnDisposing();
                //Manage the Flag...
                _Disposed = true;
            }
        }

        #endregion


        /// <summary>
        /// Subclasses release managed resources here.
        /// </summary>
        protected abstract void OnDisposing();
        /// <summary>
        /// Wrapper to help cleanup some of the Rule class resources.
        /// </summary>
        protected virtual void OnFinalizing()
        {
        }

        /// <summary>
        /// Logic for cleaning up class instance managed and un-managed resources upon disposal of this class.
        /// </summary>
        ~Disposable()
        {
            //call the cleanup logic.
            OnFinalizing();
        }
    }
}
