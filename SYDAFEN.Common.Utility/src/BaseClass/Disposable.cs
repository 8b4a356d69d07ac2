using System;
namespace SYDAFEN.Common.Utility.BaseClass
{
    /// <summary>
    /// Provides a skeleton class for implementing the <see cref="IDisposable"/> interface
    /// </summary>
	[Serializable]
	public abstract class Disposable : IDisposable
	{
		/// <summary>
		/// Guards Dispose so OnDisposing runs at most once.
		/// </summary>
		protected bool _Disposed;
		
		/// <summary>
		/// The finalizer calls only OnFinalizing, never OnDisposing, so cleanup inside OnDisposing
		/// is skipped when Dispose is never called.
		/// </summary>
		~Disposable()
		{
			OnFinalizing();
		}

		protected abstract void OnDisposing();

		protected virtual void OnFinalizing()
		{
		}

        /// <summary>
        /// Releases the resources once by calling <see cref="OnDisposing"/>
        /// </summary>
        public void Dispose()
        {
            if (! _Disposed)
            {
                OnDisposing();
                // The flag is set only after OnDisposing returns, so if it throws, a later Dispose
                // call runs it again.
                _Disposed = true;
            }
        }
	}
}
