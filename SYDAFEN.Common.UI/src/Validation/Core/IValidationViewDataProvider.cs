#region Using

using System;

#endregion

namespace SYDAFEN.Common.UI.Validation.Core
{
    #region

    /// <summary>
    ///   Encapsulates logic to get data about validation views mapped for given types.
    /// </summary>
    /// <seealso cref="IValidationViewInfo" />
    public interface IValidationViewDataProvider
    {
        /// <summary>
        ///   Validation view data for the given object type
        /// </summary>
        ValidationViewData this[Type type] { get; }
    }

    #endregion
}
