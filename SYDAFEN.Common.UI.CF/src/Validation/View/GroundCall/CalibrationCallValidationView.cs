/*
 * Validation view base that leaves Type abstract for subclasses and returns a constant,
 * overridable view name.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.GroundCall
{

    public abstract class CalibrationCallValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return @"Ground Call Ecology"; }
        }
    }
}
