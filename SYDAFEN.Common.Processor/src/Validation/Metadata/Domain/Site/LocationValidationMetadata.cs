/*
 * Registers two warning-level range checks on a Location's UTM northing and easting. Both are
 * keyed by the location Id and point the user to the access point GPS control in Site Navigation.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="Location"/>
    /// </summary>
    public class LocationValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="LocationValidationMetadata"/>
        /// </summary>
        public LocationValidationMetadata()
            : base(typeof(Location))
        {
            // This overload takes property names as strings, and nameof keeps them in step with
            // the Location members if those are renamed. NullableFloatRange receives fixed min and
            // max values plus a display name for its message.
            Add(PropertyValidation
                .Correctable("BR129",
                    nameof(Location.Id),
                    ErrorType.Warning,
                    nameof(Location.UtmNorthing),
                    SiteVisitFilter.AllIncludeQa,
                    "Site Navigation",
                    "BtnAccessPointGps",
                    Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5338549.000f, "min"),
                        Injector.IsParameter(6655205.000f, "max"),
                        Injector.IsParameter("Access Pt Northing", "name"))));

            // Same shape as the northing rule, with its own easting bounds and name. If the key
            // column or the target control changes, both rules must be edited together.
            Add(PropertyValidation
                .Correctable("BR128",
                    nameof(Location.Id),
                    ErrorType.Warning,
                    nameof(Location.UtmEasting),
                    SiteVisitFilter.AllIncludeQa,
                    "Site Navigation",
                    "BtnAccessPointGps",
                    Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586.000f, "min"),
                        Injector.IsParameter(719413.000f, "max"),
                        Injector.IsParameter("Access Pt Easting", "name"))));
        }
    }
}
