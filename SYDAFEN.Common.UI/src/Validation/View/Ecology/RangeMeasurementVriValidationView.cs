/*
 * Abstract validation view giving a fixed, overridable label for range measurement Vri; subclasses
 * supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class RangeMeasurementVriValidationView : IValidationView
    {
        public virtual string View => "Range Neasurement Vri";

        public abstract Type Type { get; }
    }
}
