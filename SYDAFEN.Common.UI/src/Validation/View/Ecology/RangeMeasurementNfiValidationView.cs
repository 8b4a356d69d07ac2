/*
 * Abstract validation view giving a fixed, overridable label for range measurement Nfi; subclasses
 * supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class RangeMeasurementNfiValidationView : IValidationView
    {
        public virtual string View => "Range Neasurement Nfi";
        public abstract Type Type { get; }
    }
}
