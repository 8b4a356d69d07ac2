/*
 * Declares validation metadata for SoilDescription. There are range checks on the coarse-fragment
 * percentages and depth, a code check on soil texture and a length check on the horizon
 * description. Most rules take GetGridName, so their grid label is chosen per instance from
 * whether the soil is organic.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilDescriptionValidationMetadata : ValidationMetadata
    {
        public SoilDescriptionValidationMetadata() : base(typeof(SoilDescription))
        {
            var metadata = new SoilDescriptionMetadata();

            // The cobble, gravel, stone and total coarse-fragment rules each use
            // NullablePercentRange. Each supplies a min of 0 and passes the property's own name as
            // the name parameter.
            Add(PropertyValidation.Correctable("BR3129", ErrorType.Warning, metadata.Id.Name, metadata.CoarseFragmentsCobblePercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsCobblePercent.Name, "name"))));
            // Depth uses FloatRange, so min and max are given as float literals, bounded at 0 and
            // 2000.
            Add(PropertyValidation.Correctable("BR171", ErrorType.Warning, metadata.Id.Name, metadata.Depth, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<FloatRange>(Injector.IsParameter(0f, "min"), Injector.IsParameter(2000f, "max"), Injector.IsParameter(metadata.Depth.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3130", ErrorType.Warning, metadata.Id.Name, metadata.CoarseFragmentsGravelPercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsGravelPercent.Name, "name"))));
            // Takes no Id name and no grid callback, unlike its neighbours. The lookup source
            // comes from the SoilTexture metadata rather than a literal.
            Add(PropertyValidation.Correctable("BR179", ErrorType.Warning, metadata.SoilTexture, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.SoilTexture.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3133", ErrorType.Warning, metadata.Id.Name, metadata.CoarseFragmentsPercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3132", ErrorType.Warning, metadata.Id.Name, metadata.CoarseFragmentsStonePercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsStonePercent.Name, "name"))));
            // The only Error in this file; every other rule here is a Warning. HorizonDescription
            // gets a StringLength limit of 10.
            Add(PropertyValidation.Correctable("BR3131", ErrorType.Error, metadata.Id.Name, metadata.HorizonDescription, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<StringLength>(Injector.IsParameter(10, "max"))));
        }

        /// <summary>
        /// Picks the single grid label for one SoilDescription: IsOrganic true gives ["Organic Soil
        /// Description"], false gives ["Soil Description"]. The cast throws InvalidCastException if
        /// the instance is some other type.
        /// </summary>
        private static IEnumerable<string> GetGridName(object instance)
        {
            string gridName = ((SoilDescription)instance).IsOrganic ? "Organic Soil Description" : "Soil Description";

            return new List<string>() { gridName };
        }
    }
}
