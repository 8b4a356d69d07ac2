/*
 * Base for validation views listed under "Ground Call Summary"; each subclass supplies its own
 * type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.GroundCall
{
    public abstract class CalibrationCallSummaryValidationView : IValidationView
    {
        #region IValidationView Members

        public virtual string View { get { return "Ground Call Summary"; } }

        public abstract Type Type { get; }

        #endregion
    }
}
