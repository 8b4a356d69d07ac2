#region Using

using System;

#endregion

namespace SYDAFEN.Common.UI.Validation.Core
{
    #region

    /// <summary>
    ///   Encapsulates info about a validation view
    /// </summary>
    public interface IValidationView
    {
        /// <summary>
        ///   View name used to show this view
        /// </summary>
        string View { get; }

        /// <summary>
        ///   View type
        /// </summary>
        Type Type { get; }
    }

    #endregion
}
