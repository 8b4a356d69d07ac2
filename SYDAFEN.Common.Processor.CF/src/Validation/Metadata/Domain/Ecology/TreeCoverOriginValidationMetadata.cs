/*
 * Validates single tree cover origin entries for NFI and VRI visits including QA. Three
 * correctable warnings, all shown under "Succession History" / "Succession History Origins", check
 * that origin and range type are valid codes and that the year lies in an allowed range. The view
 * metadata supplies each property, its lookup source and its display name.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Used to validate <see cref="TreeCoverOrigin"/>
    /// </summary>
    public class TreeCoverOriginValidationMetadata : ValidationMetadata
    {
        #region Constructor

        public TreeCoverOriginValidationMetadata() : base(typeof(TreeCoverOrigin))
        {
            // A single view metadata instance provides the property, lookup source and name for
            // all three rules.
            TreeCoverOriginViewMetadata treeCoverOriginViewMetadata = new TreeCoverOriginViewMetadata();

            // Uses the nullable code rule, with the lookup source taken from the Origin control's
            // own metadata.
            Add(PropertyValidation.Correctable("BR3169", ErrorType.Warning, treeCoverOriginViewMetadata.Origin, SiteVisitFilter.NfiVriIncludeQa, "Succession History", "Succession History Origins", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(treeCoverOriginViewMetadata.Origin.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3170", ErrorType.Warning, treeCoverOriginViewMetadata.RangeType, SiteVisitFilter.NfiVriIncludeQa, "Succession History", "Succession History Origins", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(treeCoverOriginViewMetadata.RangeType.LookupSource, "lookupSource"))));
            // Allows 1900 up to DateTime.Today.Year, read when this constructor runs, so an
            // instance kept across a year change keeps the older upper bound.
            Add(PropertyValidation.Correctable("BR3171", ErrorType.Warning, treeCoverOriginViewMetadata.Year, SiteVisitFilter.NfiVriIncludeQa, "Succession History", "Succession History Origins", Injector.Resolve<StringIntRange>(Injector.IsParameter(1900, "min"), Injector.IsParameter(DateTime.Today.Year, "max"), Injector.IsParameter(treeCoverOriginViewMetadata.Year.Name, "name"))));
        }
        #endregion
    }
}
