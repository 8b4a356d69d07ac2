#region Using

using System.Collections.Generic;

#endregion

namespace SYDAFEN.Common.UI.Validation.Core
{
    #region

    /// <summary>
    ///   Encapsulation of data related to a single validation view
    /// </summary>
    public interface IValidationViewData
    {
        /// <returns> A list of controls that, if enabled, indicate data can be entered for a validation </returns>
        IEnumerable<string> ControlTags(string validationId);

        /// <returns> Name of the view used for given validationId </returns>
        string ViewName(string validationId);
    }

    #endregion
}
