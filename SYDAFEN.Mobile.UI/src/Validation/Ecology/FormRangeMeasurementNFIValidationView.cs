/*
 * Links the range measurement NFI validation view to the mobile form: it inherits all validation
 * behaviour and only overrides Type to report FormRangeMeasurementNfi.
 */
using System;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;
using SYDAFEN.Mobile.UI.Metadata.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormRangeMeasurementNfiValidationView : RangeMeasurementNfiValidationView
    {
        #region Properties (1) 

        public override Type Type
        {
            get { return typeof (FormRangeMeasurementNfi); }
        }

        #endregion Properties 

        #region Constructors (1) 

        public FormRangeMeasurementNfiValidationView()
        {
        }

        #endregion Constructors 
    }
}
