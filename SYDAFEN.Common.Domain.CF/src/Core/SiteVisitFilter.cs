/*
 * Describes which site visit records a calendar shows, as a bit mask of purpose categories plus an
 * optional visit-purpose mask. The static presets combine SitePurposeCategory flags with a
 * SiteVisitPurpose and build a fresh instance on every read. Matches tests a
 * SiteVisitFilterArgument with bitwise AND, first on category and then, when both sides carry one,
 * on visit purpose. MergeFilter widens a filter by OR-ing in another filter's masks, so filters
 * can be built up starting from the empty parameterless instance.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Domain.Core
{
   /// <summary>
   /// a filter which describes what type of SiteVisit record a calendar should filter on
   /// </summary>
   public class SiteVisitFilter
   {
      /// <summary>
      /// Settable flag carried with the filter. In this class only the Debugging preset sets it,
      /// and neither Matches nor MergeFilter reads or copies it.
      /// </summary>
      public bool Debug { get; set; }
      /// <summary>
      /// A record matches when its site purpose shares at least one bit with this mask. The
      /// parameterless constructor leaves it at zero, and AND with zero is zero, so Matches returns
      /// false for every argument until a category is merged in.
      /// </summary>
      public SitePurposeCategory SitePurposeCategory { get; private set; }
      /// <summary>
      /// Null means visit purpose is not checked, so only the category decides a match. MergeFilter
      /// also sets it to null whenever either merged side has none.
      /// </summary>
      public SiteVisitPurpose? VisitPurpose { get; private set; }

      /// <summary>
      /// Starts with category zero and no visit purpose, as a base for MergeFilter to add to.
      /// </summary>
      public SiteVisitFilter()
      {

      }

      /// <summary>
      /// Leaves VisitPurpose null, so a filter built this way matches on category alone, whatever
      /// the record's visit purpose.
      /// </summary>
      public SiteVisitFilter(SitePurposeCategory sitePurposeCategory)
      {
         SitePurposeCategory = sitePurposeCategory;
      }

      /// <summary>
      /// Chains to the category constructor first, so both masks end up set.
      /// </summary>
      public SiteVisitFilter(SitePurposeCategory sitePurposeCategory, SiteVisitPurpose visitPurpose) : this(sitePurposeCategory)
      {
         VisitPurpose = visitPurpose;
      }

      /// <summary>
      /// produces a readonly filter that matches anything
      /// </summary>
      /// <returns></returns>
      public static SiteVisitFilter All { get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// produces a readonly filter that matches anything
      /// </summary>
      /// <returns></returns>
      public static SiteVisitFilter AllIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Each preset getter builds a new instance on every read. Setting Debug or calling
      /// MergeFilter on a returned filter therefore does not change what later reads of the same
      /// preset return.
      /// </summary>
      public static SiteVisitFilter Cmi { get { return new SiteVisitFilter(SitePurposeCategory.Cmi, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter CmiIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Combined categories widen the match: a record passes if its purpose has any one of the
      /// flags, here CmiLite or Vri.
      /// </summary>
      public static SiteVisitFilter CmiLiteVriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Uses the single combined CmiNfiNvafVriPsp member rather than OR-ing separate flags.
      /// </summary>
      public static SiteVisitFilter CmiNfiNvafPspVri { get { return new SiteVisitFilter(SitePurposeCategory.CmiNfiNvafVriPsp, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter CmiNfiNvafVriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter MyEarlyNfiNvafVriNoBIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Early | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Built from the All category with IncludesQa, the same values as AllIncludeQa and
      /// NfiVriNvafCmiPspGcIncludeQa.
      /// </summary>
      public static SiteVisitFilter CmiNfiNvafVriPspGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiNvafVriPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiNfiNvafVriPsp, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Same category flags and visit purpose as CmiNfiPspIncludeQa.
      /// </summary>
      public static SiteVisitFilter CmiNfiPspYsmIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// produces a readonly filter that matches anything with the CMI and NFI purpose category flags
      /// </summary>
      /// <returns></returns>
      public static SiteVisitFilter CmiNfi { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// Differs from CmiNfi only in its visit purpose, IncludesQa instead of Standard.
      /// </summary>
      public static SiteVisitFilter CmiNfiIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiVri { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter CmiNfiVriGc { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter CmiNfiVriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// produces a readonly filter that matches anything with the CMI, some spatial and some VRI purpose category flags 
      /// </summary>
      /// <returns></returns>
      public static SiteVisitFilter CmiNfiVriYsm { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// Category mask is VriNoB or CenterTreePlot. CmiNfiVriPspIncludeQa and
      /// CmiNfiVriYsmPspIncludeQa use the same mask with IncludesQa.
      /// </summary>
      public static SiteVisitFilter CmiNfiVriPsp { get { return new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// Pairs VriNoB with TreeDetails, not CenterTreePlot as the neighbouring presets do.
      /// </summary>
      public static SiteVisitFilter CmiNfiVriPspGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.TreeDetails, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiVriPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.IncludesQa); } }


      /// <summary>
      /// Same flags as CmiNfiPspIncludeQa except that Nfi is left out.
      /// </summary>
      public static SiteVisitFilter CmiPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiYsm { get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Nfi | SitePurposeCategory.Ysm, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// Same values as CmiNfiIncludeQa, written across several lines.
      /// </summary>
      public static SiteVisitFilter CmiNfiYsmIncludeQa
      {
         get
         {
            return new SiteVisitFilter(
               SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull
               | SitePurposeCategory.Early | SitePurposeCategory.Nfi
               | SitePurposeCategory.Ysm
               , SiteVisitPurpose.IncludesQa
            );
         }
      }

      /// <summary>
      /// Builds the same category mask and visit purpose as CmiNfiVri and CmiNfiVriYsm.
      /// </summary>
      public static SiteVisitFilter CmiNfiVriNotYsm { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.Standard); } }

      /// <summary>
      /// Pairs the All category with SiteVisitPurpose.All, and the object initializer sets Debug
      /// after the constructor has run.
      /// </summary>
      public static SiteVisitFilter Debugging { get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.All) { Debug = true }; } }

      /// <summary>
      /// produces a readonly filter that matches anything with the VRI purpose category flag
      /// </summary>
      /// <returns></returns>
      public static SiteVisitFilter Vri { get { return new SiteVisitFilter(SitePurposeCategory.Vri, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter VriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Built with IncludesQa, so it picks up quality-assurance visits as well as standard visits.
      /// </summary>
      public static SiteVisitFilter GroundCallVriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa); } }


      /// <summary>
      /// Has no Cmi flag, so a record matches only through NeedsReadonlyPlantedFlag, Nvaf, Vri or
      /// Psp.
      /// </summary>
      public static SiteVisitFilter PspNfiVriNvafMyIncludeQa
      {
         get
         {
            return new SiteVisitFilter(
               SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf
              | SitePurposeCategory.Vri | SitePurposeCategory.Psp
               , SiteVisitPurpose.IncludesQa
            );
         }
      }

      /// <summary>
      /// Adds GroundCall to the mask used by PspNfiVriNvafMyIncludeQa.
      /// </summary>
      public static SiteVisitFilter PspNfiVriNvafMyGcIncludeQa
      {
         get
         {
            return new SiteVisitFilter(
               SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri | SitePurposeCategory.Psp | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa
            );
         }
      }


      public static SiteVisitFilter NfiVriNvafMyIncludeQa
      {
         get
         {
            return new SiteVisitFilter(
               SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa
            );
         }
      }

      /// <summary>
      /// Same category mask and visit purpose as PspNfiVriNvafMyIncludeQa.
      /// </summary>
      public static SiteVisitFilter NfiVriNvafMyPspIncludeQa
      {
         get
         {
            return new SiteVisitFilter(
               SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.Vri | SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa
               );
         }
      }

      public static SiteVisitFilter NfiVriNvafCmiPspGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter NfiVriIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Nfi | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiVriYsmGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter CmiNfiVriYsmIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Vri, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Same values as CmiNfiVriPspIncludeQa.
      /// </summary>
      public static SiteVisitFilter CmiNfiVriYsmPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.VriNoB | SitePurposeCategory.CenterTreePlot, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter NfiVriNoBNvafMyGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.GroundCall, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter NfiVriNoBNvafMyEarlyIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Early | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Mask is Nvaf, VriNoB and NeedsLoss. It leaves out the Early and NeedsReadonlyPlantedFlag
      /// flags that NfiVriNoBNvafMyEarlyIncludeQa includes.
      /// </summary>
      public static SiteVisitFilter NfiVriNoBNvafMyEarlyPspIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter NfiVriNoBNvafMyEarlyPspGcIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB | SitePurposeCategory.GroundCall | SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter NfiVriNoBNvafCmiIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsReadonlyPlantedFlag | SitePurposeCategory.Nvaf | SitePurposeCategory.VriNoB, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Matches on Cmi, NeedsLossFromTo or SimpleSample rather than on any Vri flag.
      /// </summary>
      public static SiteVisitFilter CmiNfiVriTreeIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Cmi | SitePurposeCategory.NeedsLossFromTo | SitePurposeCategory.SimpleSample, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Uses the one-argument constructor, so any visit purpose passes. CoarseWoodyDebrisIncludeQa
      /// adds IncludesQa, which then requires a present record visit purpose to share a bit with
      /// it.
      /// </summary>
      public static SiteVisitFilter CoarseWoodyDebris { get { return new SiteVisitFilter(SitePurposeCategory.CoarseWoodyDebris); } }

      public static SiteVisitFilter CoarseWoodyDebrisIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.CoarseWoodyDebris, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Uses the Ecology category, the same as the Ecology preset.
      /// </summary>
      public static SiteVisitFilter SurfaceSubstrate { get { return new SiteVisitFilter(SitePurposeCategory.Ecology); } }

      public static SiteVisitFilter SurfaceSubstrateIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Ecology, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter Ecology { get { return new SiteVisitFilter(SitePurposeCategory.Ecology); } }

      public static SiteVisitFilter EcologyIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Ecology, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// One-argument form, so visit purpose is not checked.
      /// </summary>
      public static SiteVisitFilter SuccessionInterpretation { get { return new SiteVisitFilter(SitePurposeCategory.Succession); } }

      public static SiteVisitFilter SuccessionInterpretationIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Succession, SiteVisitPurpose.IncludesQa); } }

      /// <summary>
      /// Uses IncludesQa even though the name has no IncludeQa suffix.
      /// </summary>
      public static SiteVisitFilter NeedsLogAssessment { get { return new SiteVisitFilter(SitePurposeCategory.NeedsLogAssessment, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter Nfi { get { return new SiteVisitFilter(SitePurposeCategory.Nfi, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter NfiIncludeQa { get { return new SiteVisitFilter(SitePurposeCategory.Nfi, SiteVisitPurpose.IncludesQa); } }

      public static SiteVisitFilter GroundCall
      {
         get { return new SiteVisitFilter(SitePurposeCategory.GroundCall, SiteVisitPurpose.Standard); }
      }

      public static SiteVisitFilter GroundCallXgo { get { return new SiteVisitFilter(SitePurposeCategory.GroundCallXgo, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter GroundCallXgv { get { return new SiteVisitFilter(SitePurposeCategory.GroundCallXgv, SiteVisitPurpose.Standard); } }

      public static SiteVisitFilter Psp
      {
         get { return new SiteVisitFilter(SitePurposeCategory.Psp, SiteVisitPurpose.Standard); }
      }

      public static SiteVisitFilter PspIncludeQa
      {
         get { return new SiteVisitFilter(SitePurposeCategory.Psp, SiteVisitPurpose.IncludesQa); }
      }
      /// <summary>
      /// Uses QualityAssurance as the visit purpose, not IncludesQa, over CmiLite, CmiFull, Early,
      /// Ysm and Psp.
      /// </summary>
      public static SiteVisitFilter Qa
      {
         get { return new SiteVisitFilter(SitePurposeCategory.CmiLite | SitePurposeCategory.CmiFull | SitePurposeCategory.Early | SitePurposeCategory.Ysm | SitePurposeCategory.Psp, SiteVisitPurpose.QualityAssurance); }
      }
      public static SiteVisitFilter NeedsLossAssessment
      {
         get { return new SiteVisitFilter(SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa); }
      }
      /// <summary>
      /// Builds the same values as NeedsLossAssessment.
      /// </summary>
      public static SiteVisitFilter NeedsDamageAgent
      {
         get { return new SiteVisitFilter(SitePurposeCategory.NeedsLoss, SiteVisitPurpose.IncludesQa); }
      }

      public static SiteVisitFilter NeedLossFromTo
      {
         get { return new SiteVisitFilter(SitePurposeCategory.NeedsLossFromTo, SiteVisitPurpose.IncludesQa); }
      }

      /// <summary>
      /// Pairs the All category with the PreExportCheck visit purpose.
      /// </summary>
      public static SiteVisitFilter PreExportCheck
      {
         get { return new SiteVisitFilter(SitePurposeCategory.All, SiteVisitPurpose.PreExportCheck); }
      }

      /// <summary>
      /// tests if input matches this filter
      /// </summary>
      /// <returns></returns>
      public bool Matches(SiteVisitFilterArgument argument)
      {
         // Starts as no match, which is also the result for a null argument.
         var rc = false;

         if (argument != null)
         {
            // A null site purpose fails; otherwise both masks are cast to int and AND-ed. With bit
            // values, a filter mask 0b0110 and a record purpose 0b0100 give 0b0100, a match, while
            // a record purpose 0b0001 gives 0, no match.
            rc = argument.SitePurpose != null && ((int)argument.SitePurpose.Value & (int)SitePurposeCategory) != 0;

            // Visit purpose is checked only after the category has matched, and only when both the
            // filter and the argument carry one. If either is null the category result stands, so
            // a record with no visit purpose passes any filter whose category it matches.
            if (rc && VisitPurpose != null && argument.SiteVisitPurpose != null)
            {
               // Same any-shared-bit rule: the record passes if its visit purpose has at least one
               // bit in common with the filter's.
               rc = (argument.SiteVisitPurpose.Value & VisitPurpose.Value) != 0;
            }
         }

         return rc;
      }

      /// <summary>
      /// merges the source filter into this filter
      /// </summary>
      /// <returns></returns>
      public void MergeFilter(SiteVisitFilter filter)
      {
         // A filter with no category yet, as the parameterless constructor leaves it, matches
         // nothing, so it takes the merged filter's visit purpose instead of dropping the check.
         if (SitePurposeCategory == 0)
         {
            // After this copy, the null test below compares the incoming purpose with itself. A
            // non-null purpose comes through unchanged, since p | p is p, and a null one stays
            // null.
            VisitPurpose = filter.VisitPurpose;
         }
         // The filter argument is dereferenced here without a null check. The union means the
         // merged filter matches a record if either source's category would, and merging a zero
         // category leaves the mask unchanged.
         SitePurposeCategory |= filter.SitePurposeCategory;
         // If either side has no visit purpose, the result has none, which turns the visit-purpose
         // check off and widens the match. For example, Standard merged with IncludesQa gives
         // Standard | IncludesQa, while Standard merged with a one-argument filter gives null.
         VisitPurpose = VisitPurpose == null || filter.VisitPurpose == null
            ? (SiteVisitPurpose?)null
            : VisitPurpose.Value | filter.VisitPurpose.Value;
      }
   }
}
