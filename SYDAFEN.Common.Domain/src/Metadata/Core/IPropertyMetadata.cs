/*
 * Describes one property for checks and lookups: its name and property, character or numeric kind,
 * maximum length, nullability, and default handling. It also carries a lookup source with its
 * filter and a site visit filter. HasDefaultValue is read-only, unlike DefaultValue.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
    public interface IPropertyMetadata
    {
        CharType? CharType { get; set; }
        bool DefaultNotAllowed { get; set; }
        object DefaultValue { get; set; }
        bool IsNullable { get; set; }
        LookupFilter LookupFilter { get; set; }
        string LookupSource { get; set; }

        int? MaxLen { get; set; }

        string Name { get; set; }

        Numeric? NumericType { get; set; }

        string Property { get; set; }

        bool HasDefaultValue { get; }
        SiteVisitFilter Filter { get; set; }
    }
}
