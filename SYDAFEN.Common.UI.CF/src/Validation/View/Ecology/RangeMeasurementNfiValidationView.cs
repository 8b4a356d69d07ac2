/*
 * Abstract validation view: subclasses give the Type, and the view name is a fixed string they may
 * override.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{

    public abstract class RangeMeasurementNfiValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return @"Range Neasurement Nfi"; }
        }
    }
}
