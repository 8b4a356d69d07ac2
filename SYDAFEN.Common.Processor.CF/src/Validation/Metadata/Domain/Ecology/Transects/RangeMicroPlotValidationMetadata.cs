/*
 * Registers the validation rules for range microplots: a single correctable list-error check on
 * the forage degree property under the NfiIncludeQa site visit filter. Its rule is a
 * NullableCodeValid resolved with its lookupSource parameter set to "HerbaceousForageDegree".
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class RangeMicroPlotValidationMetadata : ValidationMetadata
    {
        public RangeMicroPlotValidationMetadata()
            : base(typeof(RangeMicroPlot))
        {
            var m = new RangeMicroPlotMetadata();

            Add(PropertyValidation.Correctable("BR3105"
                    , ErrorType.CorrectableListError
                    , m.ForageDegree
                    , SiteVisitFilter.NfiIncludeQa
                    , "Range Neasurement Nfi"
                    , "Range Microplots List"
                    , Injector.Resolve<NullableCodeValid>(Injector.IsParameter("HerbaceousForageDegree", "lookupSource"))));
        }
    }
}
