/*
 * Abstract validation view with a fixed display label; subclasses supply the validated Type and
 * may override View.
 */
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.ViewModel.Ecology.VriRangeMeasurement;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class RangeMeasurementVriValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return "Range Neasurement Vri"; }
        }
    }
}
