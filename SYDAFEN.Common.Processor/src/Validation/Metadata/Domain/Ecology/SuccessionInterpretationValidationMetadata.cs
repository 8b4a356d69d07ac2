/*
 * Attaches five correctable Warning-level rules to SuccessionInterpretation, all reported under
 * Succession and filtered by CmiNfiVriIncludeQa. One rule checks the living-old-trees percentage
 * with NullablePercentRange and a minimum of 0. The other four check the current and previous
 * first and second species with NullableCodeValid against the fixed lookup source TreeSpecies.
 * Field descriptors come from SuccessionVmViewMetadata, and every checker is resolved from the
 * Injector.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionInterpretationValidationMetadata : ValidationMetadata
    {
        #region Constructor
        public SuccessionInterpretationValidationMetadata()
            : base(typeof(SuccessionInterpretation)) { InitializeValidation(); }
        #endregion

        #region Private Methods
        /// <summary>
        /// BR3155 and BR3156 check the current first and second species. BR3153 and BR3154 check
        /// the previous first and second species. All four rules share the same checker and lookup
        /// source.
        /// </summary>
        private void InitializeValidation()
        {
            // The species rules take only their control from these descriptors. They pass the
            // literal lookup source TreeSpecies, so a change to a descriptor's lookup source does
            // not reach them.
            var viewMetadata = new SuccessionVmViewMetadata();

            #region Error 181
            // BR-181: Valid Number of Old Trees is 0 - 100%
            Add(PropertyValidation.Correctable("BR181", ErrorType.Warning,
                viewMetadata.TbPercentLivingOldTrees, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Succession",
                Injector.Resolve<NullablePercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(viewMetadata.TbPercentLivingOldTrees.Name, "name"))));

            // BR-3155: Valid Species 1.
            Add(PropertyValidation.Correctable("BR3155", ErrorType.Warning,
                viewMetadata.TbCurrentSpp1, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Succession",
                Injector.Resolve<NullableCodeValid>(
                    Injector.IsParameter("TreeSpecies", "lookupSource"))));

            // BR-3156: Valid Species 2.
            Add(PropertyValidation.Correctable("BR3156", ErrorType.Warning,
                viewMetadata.TbCurrentSpp2, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Succession",
                Injector.Resolve<NullableCodeValid>(
                    Injector.IsParameter("TreeSpecies", "lookupSource"))));

            // BR-3153: Valid Species 1.
            Add(PropertyValidation.Correctable("BR3153", ErrorType.Warning,
                viewMetadata.TbPreviousSpp1, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Succession",
                Injector.Resolve<NullableCodeValid>(
                    Injector.IsParameter("TreeSpecies", "lookupSource"))));

            // BR-3154: Valid Species 2.
            Add(PropertyValidation.Correctable("BR3154", ErrorType.Warning,
                viewMetadata.TbPreviousSpp2, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Succession",
                Injector.Resolve<NullableCodeValid>(
                    Injector.IsParameter("TreeSpecies", "lookupSource"))));
            #endregion
        }
        #endregion 
    }
}
