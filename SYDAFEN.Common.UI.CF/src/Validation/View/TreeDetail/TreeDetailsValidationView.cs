/*
 * Abstract base that ties validation to the "Tree Details" view name; subclasses supply the Type
 * and may override View.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.TreeDetail
{
    public abstract class TreeDetailsValidationView : IValidationView
    {
        #region IValidationView Members

        public abstract Type Type { get; }

        public virtual string View
        {
            get { return "Tree Details"; }
        }

        #endregion
    }
}
