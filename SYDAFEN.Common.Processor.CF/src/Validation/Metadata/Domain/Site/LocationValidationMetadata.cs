/*
 * Attaches two Soft range checks to Location records, one on UTM northing and one on easting, for
 * all site visit types including QA. Both report on the "Site Navigation" view against the
 * "BtnAccessPointGps" control, keyed by the "Id" property.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SiteVisitFilter = SYDAFEN.Common.Domain.Core.SiteVisitFilter;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    public class LocationValidationMetadata : ValidationMetadata
    {
        public LocationValidationMetadata()
            : base(typeof(SYDAFEN.Common.Domain.Data.Location))
        {
            // Northing must lie from 5338549 to 6655205; the value is nullable, so a missing
            // reading goes to NullableFloatRange as null.
            Add(
                PropertyValidation.Correctable("BR129", "Id", ErrorType.Soft, "UtmNorthing", SiteVisitFilter.AllIncludeQa,
                                "Site Navigation", "BtnAccessPointGps",
                        Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5338549f, "min"),
                                Injector.IsParameter(6655205f, "max"),
                                Injector.IsParameter("Access Pt Northing", "name"))));

            // Easting is bounded from 280586 to 719413 and is labelled "Access Pt Easting" in
            // messages.
            Add(
                PropertyValidation.Correctable("BR128", "Id", ErrorType.Soft, "UtmEasting", SiteVisitFilter.AllIncludeQa, "Site Navigation", "BtnAccessPointGps",
                        Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586f, "min"),
                                Injector.IsParameter(719413f, "max"),
                                Injector.IsParameter("Access Pt Easting", "name"))));
        }
    }
}
