/*
 * Builds the validation rules for plot corners on PSP site visits that include QA. The rules
 * appear under the Plot Cluster Psp screen's Plot Corners section. Each range rule is resolved
 * through the injector with named parameters, and most limits and field names come from the corner
 * metadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    public class PlotCornerValidationMetadata : ValidationMetadata
    {
        public PlotCornerValidationMetadata()
            : base(typeof(PlotCorner))
        {
            // Gives each rule the field descriptors, with their names and their minimum and
            // maximum limits.
            PlotCornerMetadata cm = new PlotCornerMetadata();
            // A correctable caution when the azimuth falls outside the azimuth range.
            Add(PropertyValidation.Correctable("BR3178", SYDAFEN.Common.Domain.Enum.ErrorType.Caution, cm.Azimuth,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.PspIncludeQa, "Plot Cluster Psp", "Plot Corners",
                Injector.Resolve<AzimuthRange>(Injector.IsParameter(cm.Azimuth.Name, "name"))));

            // BR3179 and BR3187 both check Distance, and each passes the other's code as its last
            // argument. BR3179 is a caution against the metadata limits.
            Add(PropertyValidation.Correctable("BR3179", SYDAFEN.Common.Domain.Enum.ErrorType.Caution, cm.Distance,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.PspIncludeQa, "Plot Cluster Psp", "Plot Corners",
                Injector.Resolve<FloatRange>(Injector.IsParameter(cm.Distance.Minimum, "min"),
                                                 Injector.IsParameter(cm.Distance.Maximum, "max"),
                                                 Injector.IsParameter(cm.Distance.Name, "name")), "BR3187"));

            // BR3187 is a major error against fixed limits of 0.1 to 50, checked with
            // NullableFloatRange instead of FloatRange.
            Add(PropertyValidation.Correctable("BR3187", SYDAFEN.Common.Domain.Enum.ErrorType.Major, cm.Distance,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.PspIncludeQa, "Plot Cluster Psp", "Plot Corners",
                Injector.Resolve<NullableFloatRange>(Injector.IsParameter(0.1f, "min"),
                                                 Injector.IsParameter(50f, "max"),
                                                 Injector.IsParameter(cm.Distance.Name, "name")), "BR3179"));

            // Unlike the rules above, this rule uses a descriptive text as its code instead of a
            // BR number, and it checks the corner number against the metadata limits.
            Add(PropertyValidation.Correctable("Plot Corner Number", SYDAFEN.Common.Domain.Enum.ErrorType.Caution, cm.Number,
                            SYDAFEN.Common.Domain.Core.SiteVisitFilter.PspIncludeQa, "Plot Cluster Psp", "Plot Corners",
                                Injector.Resolve<IntRange>(Injector.IsParameter(cm.Number.Minimum, "min"),
                                                                Injector.IsParameter(cm.Number.Maximum, "max"),
                                                                Injector.IsParameter(cm.Number.Name, "name"))));
        }
    }
}
