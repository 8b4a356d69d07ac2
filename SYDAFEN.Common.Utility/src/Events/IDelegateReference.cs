using System;

namespace SYDAFEN.Common.Utility.Events
{
    /// <summary>
    /// Holds a <see cref="Delegate" /> in a weak way
    /// </summary>
    public interface IDelegateReference
    {
        #region Public Properties

        /// <summary>
        /// Gets the delegate instance
        /// </summary>
        Delegate Target { get; }
        #endregion
    }
}
