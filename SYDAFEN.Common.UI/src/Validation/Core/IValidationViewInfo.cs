#region Using

using System;

#endregion

namespace SYDAFEN.Common.UI.Validation.Core
{
    #region

    /// <summary>
    ///   Encapsulation of Validation FieldTags and ControlCheckers for associating a node to a tag
    /// </summary>
    public interface IValidationViewInfo : IValidationViewData
    {
        /// <summary>
        ///   Type of object this validation data is for.
        /// </summary>
        Type Type { get; set; }
    }

    #endregion
}
