/*
 * Abstract validation view whose overridable label is "Ground Call Summary"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.GroundCall
{
    public abstract class CalibrationCallSummaryValidationView : IValidationView
    {
        public virtual string View => "Ground Call Summary";

        public abstract Type Type { get; }
    }
}
