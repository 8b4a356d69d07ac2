/*
 * Describes which site visits a caller wants, as a set of site purpose category flags plus an
 * optional visit purpose, and tests a visit against them. Filters come from the constructors or
 * the static presets, and each preset returns a fresh instance on every read, so callers can merge
 * into one or change it without affecting later reads. Matches requires the argument's site
 * purpose to share at least one category bit and, when both sides carry a visit purpose, at least
 * one visit purpose bit. MergeFilter widens a filter by OR-ing in another filter's categories and
 * purposes.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Domain.Core
{
    /// <summary>
    /// Category and purpose can only be set through the constructors and MergeFilter; Debug is the
    /// only member a caller can change directly.
    /// </summary>
    public class SiteVisitFilter
    {
        /// <summary>
        /// Leaves SitePurposeCategory at zero and VisitPurpose null, so Matches returns false for
        /// every argument until a category is merged in with MergeFilter.
        /// </summary>
        public SiteVisitFilter() 
        { 
        }

        /// <summary>
        /// VisitPurpose stays null here, so Matches checks only the category and accepts a visit of
        /// any purpose.
        /// </summary>
        public SiteVisitFilter(SitePurposeCategory sitePurposeCategory)
        {
            SitePurposeCategory = sitePurposeCategory;
        }

        /// <summary>
        /// Chains to the one-argument constructor to set the category, then adds the purpose that
        /// Matches compares bit by bit.
        /// </summary>
        public SiteVisitFilter(SitePurposeCategory sitePurposeCategory, SiteVisitPurpose visitPurpose) : this(sitePurposeCategory)
        {
            VisitPurpose = visitPurpose;
        }

        /// <summary>
        /// A flags value that Matches tests with bitwise AND, so a category of zero matches no
        /// visit at all.
        /// </summary>
        public SitePurposeCategory SitePurposeCategory { get; private set; }
        /// <summary>
        /// Null turns off the purpose check; the one-argument presets such as Ecology and
        /// CoarseWoodyDebris leave it null.
        /// </summary>
        public SiteVisitPurpose? VisitPurpose { get; private set; }

        /// <summary>
        /// Every preset is an expression-bodied property, so each read builds a new filter and two
        /// reads of the same preset are different objects.
        /// </summary>
        public static SiteVisitFilter All => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.Standard);

        public static SiteVisitFilter AllIncludeQa => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter Cmi => new SiteVisitFilter(SitePurposeCategory.Cmi, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Categories joined with | form a flag set; a visit matches when its site purpose has any
        /// one of these bits, not all of them.
        /// </summary>
        public static SiteVisitFilter CmiLiteVriIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfi => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiNvafPspVri => new SiteVisitFilter(SitePurposeCategory.CmiNfiNvafVriPsp, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiNvafVriIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter MyEarlyNfiNvafVriNoBIncludeQa => new SiteVisitFilter(SitePurposeCategory.Early | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Uses the All category with IncludesQa, so it builds the same filter as AllIncludeQa and
        /// NfiVriNvafCmiPspGcIncludeQa.
        /// </summary>
        public static SiteVisitFilter CmiNfiNvafVriPspGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiNvafVriPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiNfiNvafVriPsp, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiPspYsmIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVri => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiVriGc => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiVriIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Builds the same category and purpose as CmiNfiVri and CmiNfiVriYsm, so all three match
        /// the same visits.
        /// </summary>
        public static SiteVisitFilter CmiNfiVriNotYsm => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard);

        /// <summary>
        /// Combines VriNoB and CenterTreePlot; CmiNfiVriPspIncludeQa and CmiNfiVriYsmPspIncludeQa
        /// use these same categories with IncludesQa.
        /// </summary>
        public static SiteVisitFilter CmiNfiVriPsp => new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiVriPspGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.TreeDetails, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVriPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVriTreeIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsLossFromTo | SitePurposeCategory.SimpleSample, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVriYsm => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiVriYsmGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVriYsmIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiVriYsmPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter CmiNfiYsm => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.Standard);

        public static SiteVisitFilter CmiNfiYsmIncludeQa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Built with the one-argument constructor, so no visit purpose is checked, unlike
        /// CoarseWoodyDebrisIncludeQa.
        /// </summary>
        public static SiteVisitFilter CoarseWoodyDebris => new SiteVisitFilter(SitePurposeCategory.CoarseWoodyDebris);

        public static SiteVisitFilter CoarseWoodyDebrisIncludeQa => new SiteVisitFilter(SitePurposeCategory.CoarseWoodyDebris, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Set to true only by the Debugging preset in this class; MergeFilter does not copy it
        /// from the merged filter.
        /// </summary>
        public bool Debug { get; set; }

        /// <summary>
        /// Pairs the All category with SiteVisitPurpose.All, then sets Debug through an object
        /// initializer on the new instance.
        /// </summary>
        public static SiteVisitFilter Debugging => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.All)
        {
            Debug = true
        };

        public static SiteVisitFilter Ecology => new SiteVisitFilter(SitePurposeCategory.Ecology);

        public static SiteVisitFilter EcologyIncludeQa => new SiteVisitFilter(SitePurposeCategory.Ecology, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter GroundCall => new SiteVisitFilter(SitePurposeCategory.GroundCall, SiteVisitPurpose.Standard);

        public static SiteVisitFilter GroundCallXgo => new SiteVisitFilter(SitePurposeCategory.GroundCallXgo, SiteVisitPurpose.Standard);

        public static SiteVisitFilter GroundCallXgv => new SiteVisitFilter(SitePurposeCategory.GroundCallXgv, SiteVisitPurpose.Standard);

        /// <summary>
        /// Uses IncludesQa, like the other IncludeQa filters.
        /// </summary>
        public static SiteVisitFilter GroundCallVriIncludeQa => new SiteVisitFilter(SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Same category and purpose as NeedsLossAssessment, so the two filters match the same
        /// visits.
        /// </summary>
        public static SiteVisitFilter NeedsDamageAgent => new SiteVisitFilter(SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NeedsLossAssessment => new SiteVisitFilter(SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NeedsLogAssessment => new SiteVisitFilter(SitePurposeCategory.NeedsLogAssessment, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NeedLossFromTo => new SiteVisitFilter(SitePurposeCategory.NeedsLossFromTo, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter Nfi => new SiteVisitFilter(SitePurposeCategory.Nfi, SiteVisitPurpose.Standard);

        public static SiteVisitFilter NfiIncludeQa => new SiteVisitFilter(SitePurposeCategory.Nfi, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriIncludeQa => new SiteVisitFilter(SitePurposeCategory.Nfi | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNvafCmiPspGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNoBNvafCmiIncludeQa => new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNoBNvafMyGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNoBNvafMyEarlyIncludeQa => new SiteVisitFilter(SitePurposeCategory.Early | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Unlike the preset above it, this one includes NeedsLoss and GroundCall and leaves out
        /// Early and NeedsReadonlyPlantedFlag.
        /// </summary>
        public static SiteVisitFilter NfiVriNoBNvafMyEarlyPspGcIncludeQa => new SiteVisitFilter(SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.GroundCall | SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNoBNvafMyEarlyPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNvafMyIncludeQa => new SiteVisitFilter(SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter NfiVriNvafMyPspIncludeQa => new SiteVisitFilter(SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// PreExportCheck goes through the same bitwise AND as any other purpose, so a visit that
        /// carries a purpose passes only if it shares a bit with it.
        /// </summary>
        public static SiteVisitFilter PreExportCheck => new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.PreExportCheck);

        public static SiteVisitFilter Psp => new SiteVisitFilter(SitePurposeCategory.Psp, SiteVisitPurpose.Standard);

        public static SiteVisitFilter PspIncludeQa => new SiteVisitFilter(SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter PspNfiVriNvafMyGcIncludeQa => new SiteVisitFilter(
            SitePurposeCategory.NeedsReadonlyPlantedFlag |
            SitePurposeCategory.Nvaf |
            SitePurposeCategory.Vri |
            SitePurposeCategory.Psp |
            SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter PspNfiVriNvafMyIncludeQa => new SiteVisitFilter(
            SitePurposeCategory.NeedsReadonlyPlantedFlag |
            SitePurposeCategory.Nvaf |
            SitePurposeCategory.Vri |
            SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// The only preset here built with QualityAssurance; its categories are the same as
        /// CmiPspIncludeQa's.
        /// </summary>
        public static SiteVisitFilter Qa => new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.QualityAssurance);

        public static SiteVisitFilter SuccessionInterpretation => new SiteVisitFilter(SitePurposeCategory.Succession);

        public static SiteVisitFilter SuccessionInterpretationIncludeQa => new SiteVisitFilter(SitePurposeCategory.Succession, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Reuses the Ecology category with no purpose, so it matches the same visits as Ecology.
        /// </summary>
        public static SiteVisitFilter SurfaceSubstrate => new SiteVisitFilter(SitePurposeCategory.Ecology);

        public static SiteVisitFilter SurfaceSubstrateIncludeQa => new SiteVisitFilter(SitePurposeCategory.Ecology, SiteVisitPurpose.IncludesQa);

        public static SiteVisitFilter Vri => new SiteVisitFilter(SitePurposeCategory.Vri, SiteVisitPurpose.Standard);

        public static SiteVisitFilter VriIncludeQa => new SiteVisitFilter(SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa);

        /// <summary>
        /// Returns false for a null argument or one without a site purpose. Example: a site purpose
        /// of value 4 against a category holding bits 4 and 8 (12) gives 4 &amp; 12 = 4, so it
        /// passes; against a category of 8 it gives 0 and fails.
        /// </summary>
        public bool Matches(SiteVisitFilterArgument argument)
        {
            bool returnBool = false;
            if (argument != null)
            {
                // Both sides are cast to int so the argument's site purpose can be ANDed with the
                // category flags; any shared bit is enough.
                returnBool = argument.SitePurpose.HasValue && (((int)argument.SitePurpose.Value & (int)SitePurposeCategory) != 0);
                // The purpose test runs only when the category test passed and both sides hold a
                // purpose; if either is null the category result stands, so a filter without a
                // purpose accepts every visit purpose, and so does a visit with no purpose.
                if (returnBool && VisitPurpose.HasValue && argument.SiteVisitPurpose.HasValue)
                    returnBool = ((argument.SiteVisitPurpose.Value & VisitPurpose.Value) != 0);
            }
            return returnBool;
        }

        /// <summary>
        /// merge the specified filter into this one
        /// </summary>
        public void MergeFilter(SiteVisitFilter filter)
        {
            // A filter with no category yet, as the parameterless constructor leaves it, matches
            // nothing, so it takes the merged filter's purpose instead of dropping the check.
            if (SitePurposeCategory == 0)
                VisitPurpose = filter.VisitPurpose;
            // filter must not be null, because its members are read without a check. OR-ing widens
            // the category set: merging Nfi into Vri yields a filter that matches visits of either
            // category.
            SitePurposeCategory |= filter.SitePurposeCategory;
            // The lifted | on nullables gives null if either side is null, so merging a filter
            // with no purpose clears this one's purpose and Matches then skips the purpose check;
            // with both set, such as Standard | IncludesQa, a visit sharing a bit with either
            // purpose passes.
            VisitPurpose = VisitPurpose | filter.VisitPurpose;
        }
    }
}
