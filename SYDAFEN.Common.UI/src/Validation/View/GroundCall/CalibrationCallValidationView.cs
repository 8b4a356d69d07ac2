/*
 * Abstract validation view whose overridable label is "Ground Call Ecology"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.GroundCall
{
    public abstract class CalibrationCallValidationView : IValidationView
    {
        public virtual string View => "Ground Call Ecology";

        public abstract Type Type { get; }
    }
}
