/*
 * Registers warning rules for a single plot corner, all limited to the PspIncludeQa filter and
 * shown under the Plot Corners section. The rules are an azimuth range, two distance ranges and a
 * corner number range. The first distance check and the number check take their bounds from
 * PlotCornerMetadata, so changing a field's Minimum or Maximum there changes the check here.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="PlotCorner"/>
    /// </summary>
    public class PlotCornerValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="PlotCornerValidationMetadata"/>
        /// </summary>
        public PlotCornerValidationMetadata()
            : base(typeof(PlotCorner))
        {
            var metadata = new PlotCornerMetadata();

            // Only the display name is passed, so the azimuth bounds are whatever AzimuthRange
            // applies itself.
            Add(PropertyValidation
                .Correctable("BR3178",
                    ErrorType.Warning,
                    metadata.Azimuth,
                    SiteVisitFilter.PspIncludeQa,
                    "Plot Cluster Psp",
                    "Plot Corners",
                    Injector.Resolve<AzimuthRange>(Injector.IsParameter(metadata.Azimuth.Name, "name"))));

            // Checks distance with FloatRange against the metadata's Minimum and Maximum. Its
            // trailing argument names BR3187, and BR3187 in turn names this rule.
            Add(PropertyValidation
                .Correctable("BR3179",
                    ErrorType.Warning,
                    metadata.Distance,
                    SiteVisitFilter.PspIncludeQa,
                    "Plot Cluster Psp",
                    "Plot Corners",
                    Injector.Resolve<FloatRange>(
                        Injector.IsParameter(metadata.Distance.Minimum, "min"),
                        Injector.IsParameter(metadata.Distance.Maximum, "max"),
                        Injector.IsParameter(metadata.Distance.Name, "name")),
                    "BR3187"));

            // A second distance check, with fixed bounds of 0.1 to 50 and the nullable range type.
            // Distance is therefore tested both against the metadata limits and against these
            // literals.
            Add(PropertyValidation
                .Correctable("BR3187",
                    ErrorType.Warning,
                    metadata.Distance,
                    SiteVisitFilter.PspIncludeQa,
                    "Plot Cluster Psp",
                    "Plot Corners",
                    Injector.Resolve<NullableFloatRange>(Injector.IsParameter(0.1f, "min"),
                        Injector.IsParameter(50f, "max"),
                        Injector.IsParameter(metadata.Distance.Name, "name")),
                    "BR3179"));
            
            // Unlike the other rules, this one is identified by the text "Plot Corner Number"
            // instead of a BR code. Its integer bounds come from the Number metadata.
            Add(PropertyValidation
                .Correctable("Plot Corner Number",
                    ErrorType.Warning,
                    metadata.Number,
                    SiteVisitFilter.PspIncludeQa,
                    "Plot Cluster Psp",
                    "Plot Corners",
                        Injector.Resolve<IntRange>(
                        Injector.IsParameter(metadata.Number.Minimum, "min"),
                        Injector.IsParameter(metadata.Number.Maximum, "max"),
                        Injector.IsParameter(metadata.Number.Name, "name"))));
        }

     
    }
}
