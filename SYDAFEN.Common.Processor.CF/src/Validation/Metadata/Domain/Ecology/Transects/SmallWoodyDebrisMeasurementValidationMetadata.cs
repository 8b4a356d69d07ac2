/*
 * Builds validation metadata for SmallWoodyDebrisMeasurement by reading the property descriptor
 * from the matching domain metadata class and attaching one code-lookup rule to it.
 */
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class SmallWoodyDebrisMeasurementValidationMetadata : ValidationMetadata 
    {
        #region "Constructors"

        public SmallWoodyDebrisMeasurementValidationMetadata() : base(typeof(SmallWoodyDebrisMeasurement)) 
        {
            // The metadata instance supplies the DecayClass property reference used below.
            SmallWoodyDebrisMeasurementMetadata classTypeMetadata = new SmallWoodyDebrisMeasurementMetadata();
            
            // BR3125 is a correctable Error that checks DecayClass against the "DecayClass" lookup
            // source. It is limited to the NfiVriIncludeQa filter and names "Coarse Woody Debris"
            // and "Small Woody Debris" in the control-and-view positions.
            this.Add(PropertyValidation.Correctable(
                "BR3125", ErrorType.Error, classTypeMetadata.DecayClass,
                SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Small Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));
        }

        #endregion
    }
}
