/*
 * Maps site purposes, visit purposes, plot categories and plot measurement types to the data a
 * site collects and to the text codes stored elsewhere. Most SitePurpose predicates AND the value
 * with a fixed flag mask and compare the result with zero, so a value carrying several flags
 * passes when any one of them is in the mask. Nullable overloads give false for null and otherwise
 * defer to the non-nullable form. Other methods switch on exact values and throw on anything
 * unlisted. A plot category code string goes through PlotCategoryFromCode into
 * PlotMeasurementTypesFromPlotCategory, where the ECO category is split again by plot radius, the
 * reverse of EcoPlotRadius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Enum
{
    /// <summary>
    /// Most nullable overloads here return false for null and call the non-nullable overload, so a
    /// mask is kept in one place. IsCmi and IsNfi repeat their mask in both overloads instead.
    /// Methods that use == or switch case labels treat a combined flag value as a value of its own,
    /// not as the sum of its flags.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Code for Visit Purpose REMEASURE
        /// </summary>
        public const string VISIT_PURPOSE_CODE_REMEASURE = "REM";
        /// <summary>
        /// Code for Visit Purpose QUALITY_ASSURANCE
        /// </summary>
        public const string VISIT_PURPOSE_CODE_QA = "QA";
        /// <summary>
        /// Code for Visit Purpose ESTABLISH
        /// </summary>
        public const string VISIT_PURPOSE_CODE_ESTABLISH = "EST";
        #region SitePurpose extensions

        /// <summary>
        /// True whenever the PSP flag is present, even alongside other flags. ToSitePurposeCategory
        /// tests this only after its Cmi and Nfi checks, so a value with both L and PSP set is
        /// reported as Cmi there.
        /// </summary>
        public static bool IsPsp(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.PSP) > 0;
        }

        public static bool IsPsp(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsPsp();
        }

        /// <summary>
        /// Tests against the literal mask 95 and reports true when any bit is shared. The masks 95
        /// and 32 used by IsPspLite have no bit in common, so a value of exactly 32 counts as lite
        /// and not as full.
        /// </summary>
        public static bool IsPspFull(this PspSitePurpose pspSitePurpose)
        {
            return (pspSitePurpose & (PspSitePurpose)95) > 0;
        }

        /// <summary>
        /// PlotMeasurementTypes calls this to cut a PSP site down to the TM type alone. Any value
        /// that shares a bit with 32 passes, including values that also pass IsPspFull.
        /// </summary>
        public static bool IsPspLite(this PspSitePurpose pspSitePurpose)
        {
            return (pspSitePurpose & (PspSitePurpose)32) > 0;
        }

        public static bool IsPspLite(this PspSitePurpose? pspSitePurpose)
        {
            return pspSitePurpose.HasValue && pspSitePurpose.Value.IsPspLite();
        }

        /// <summary>
        /// Tests the E, F, O and T flags. HasSuccessionItems applies the identical mask, so the two
        /// methods return the same answer for every value.
        /// </summary>
        public static bool HasSuccession(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.T)) > 0;
        }

        public static bool HasSuccession(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSuccession();
        }

        public static bool HasSuccessionItems(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.T)) > 0;
        }

        public static bool HasSuccessionItems(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSuccessionItems();
        }

        /// <summary>
        /// Both conditions must hold. The site purpose must share a flag with the mask, and the PSP
        /// sub-purpose must be absent or pass IsPspFull. For example, PSP with a sub-purpose of 32
        /// fails the second test and returns false, while PSP with no sub-purpose returns true. The
        /// sub-purpose is checked for every site purpose, not only for PSP, so D with 32 also gives
        /// false.
        /// </summary>
        public static bool HasSmallTreePlot(this SitePurpose sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            return (sitePurpose & (SitePurpose.D | SitePurpose.F | SitePurpose.M | SitePurpose.O | SitePurpose.PSP |
                                   SitePurpose.Q | SitePurpose.T | SitePurpose.Y | SitePurpose.Z | SitePurpose.S)) > 0 &&
                   (!pspSitePurpose.HasValue || pspSitePurpose.Value.IsPspFull());
        }

        public static bool HasSmallTreePlot(this SitePurpose? sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSmallTreePlot(pspSitePurpose);
        }

        /// <summary>
        /// Uses the same expression as HasSmallTreePlot, so the two methods agree for every pair of
        /// arguments, including the way the PSP sub-purpose restricts them.
        /// </summary>
        public static bool HasSmallTreesOrStumps(this SitePurpose sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            return (sitePurpose & (SitePurpose.D | SitePurpose.F | SitePurpose.M | SitePurpose.O | SitePurpose.PSP |
                                   SitePurpose.Q | SitePurpose.T | SitePurpose.Y | SitePurpose.Z | SitePurpose.S)) > 0 &&
                   (!pspSitePurpose.HasValue || pspSitePurpose.Value.IsPspFull());
        }

        public static bool HasSmallTreesOrStumps(this SitePurpose? sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSmallTreesOrStumps(pspSitePurpose);
        }

        /// <summary>
        /// The widest mask in this class. It includes the ground-call flags XGO and XGV and the
        /// literal 7168, which is also the mask IsNvaf tests. HasHeader, HasHeaderItems and
        /// HasPlotCluster use the same mask.
        /// </summary>
        public static bool HasAccessNotes(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F |
                                   SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.OTH |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.XGO | SitePurpose.XGV | SitePurpose.S | (SitePurpose)7168)) > 0;
        }

        public static bool HasAccessNotes(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasAccessNotes();
        }

        /// <summary>
        /// Tests B, D, N, O, Q, T, W and Z. HasEastPlot, HasNorthPlot, HasSouthPlot and HasWestPlot
        /// use this same mask, so one compass plot is never enabled without the others.
        /// </summary>
        public static bool HasAuxiliaryPlots(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q |
                                   SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasAuxiliaryPlots(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasAuxiliaryPlots();
        }

        /// <summary>
        /// Tests a mask of twelve flags that includes PSP, L, M, Y and S but not C, E, N or W.
        /// HasSiteTrees uses the same mask with B removed.
        /// </summary>
        public static bool HasCenterTreePlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.F | SitePurpose.L | SitePurpose.M |
                                   SitePurpose.O | SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.S)) > 0;
        }

        public static bool HasCenterTreePlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasCenterTreePlot();
        }

        /// <summary>
        /// Tests C, D, E, F and O. This is not the same set as the CoarseWoodyDebris merge group in
        /// MergePlotMeasurementTypes, which is chosen by exact site purpose.
        /// </summary>
        public static bool HasCoarseWoodyDebris(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F | SitePurpose.O)) > 0;
        }

        public static bool HasCoarseWoodyDebris(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasCoarseWoodyDebris();
        }

        public static bool HasEastPlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q |
                                   SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasEastPlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasEastPlot();
        }

        /// <summary>
        /// Tests E, F, O and Z. HasSiteClassification, HasSiteFeatures, HasSoils and
        /// HasSurfaceSubstrates use the identical mask.
        /// </summary>
        public static bool HasEcology(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z)) > 0;
        }

        public static bool HasEcology(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasEcology();
        }

        public static bool HasHeader(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F |
                                   SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.OTH |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.XGO | SitePurpose.XGV | SitePurpose.S | (SitePurpose)7168)) > 0;
        }

        public static bool HasHeader(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasHeader();
        }

        public static bool HasHeaderItems(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F |
                                   SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.OTH |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.XGO | SitePurpose.XGV | SitePurpose.S | (SitePurpose)7168)) > 0;
        }

        public static bool HasHeaderItems(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasHeaderItems();
        }

        /// <summary>
        /// Tests E, F and O. HasTreeShrubs uses the same three flags, while HasShrubs and
        /// HasTreeShrubHerbMoss add the literal 262144 to them.
        /// </summary>
        public static bool HasHerbMoss(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O)) > 0;
        }

        public static bool HasHerbMoss(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasHerbMoss();
        }

        /// <summary>
        /// Same mask as HasHeader except that XGO and XGV are left out. A pure ground-call purpose
        /// gets a header but no navigation.
        /// </summary>
        public static bool HasNavigation(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F |
                                   SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.OTH |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.S | (SitePurpose)7168)) > 0;
        }

        public static bool HasNavigation(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasNavigation();
        }

        public static bool HasNorthPlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q |
                                   SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasNorthPlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasNorthPlot();
        }

        /// <summary>
        /// Returns false for every purpose, so the nullable overload below is false for every input
        /// as well.
        /// </summary>
        public static bool HasPhotos(this SitePurpose sitePurpose)
        {
            return false;
        }

        public static bool HasPhotos(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasPhotos();
        }

        public static bool HasPlotCluster(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F |
                                   SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.OTH |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Y |
                                   SitePurpose.Z | SitePurpose.XGO | SitePurpose.XGV | SitePurpose.S | (SitePurpose)7168)) > 0;
        }

        public static bool HasPlotCluster(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasPlotCluster();
        }

        /// <summary>
        /// Tests ten flags: C, D, E, F, N, O, OTH, T, W and Z.
        /// </summary>
        public static bool HasRangeMeasurement(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F | SitePurpose.N |
                                   SitePurpose.O | SitePurpose.OTH | SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasRangeMeasurement(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasRangeMeasurement();
        }

        /// <summary>
        /// Only the F flag counts. HasStumpPlot, IsNfi, HasSuccessionAdditional and
        /// HasSuccessionAdditionalNaturalDisturbance test the same single flag.
        /// </summary>
        public static bool HasRangeMicroPlots(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.F) > 0;
        }

        public static bool HasRangeMicroPlots(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasRangeMicroPlots();
        }

        /// <summary>
        /// Tests E, F and O together with the literal mask 262144. HasTransects and
        /// HasTreeShrubHerbMoss use the same literal.
        /// </summary>
        public static bool HasShrubs(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | (SitePurpose)262144)) > 0;
        }

        public static bool HasShrubs(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasShrubs();
        }

        public static bool HasSiteClassification(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z)) > 0;
        }

        public static bool HasSiteClassification(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSiteClassification();
        }

        public static bool HasSiteFeatures(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z)) > 0;
        }

        public static bool HasSiteFeatures(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSiteFeatures();
        }

        /// <summary>
        /// The HasCenterTreePlot mask without B. A purpose of exactly B therefore has a centre tree
        /// plot but no site trees.
        /// </summary>
        public static bool HasSiteTrees(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.D | SitePurpose.F | SitePurpose.L | SitePurpose.M | SitePurpose.O |
                                   SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.Y | SitePurpose.Z |
                                   SitePurpose.S)) > 0;
        }

        public static bool HasSiteTrees(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSiteTrees();
        }

        public static bool HasSoils(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z)) > 0;
        }

        public static bool HasSoils(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSoils();
        }

        public static bool HasSouthPlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q |
                                   SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasSouthPlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSouthPlot();
        }

        public static bool HasStumpPlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.F) > 0;
        }

        public static bool HasStumpPlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasStumpPlot();
        }

        public static bool HasSurfaceSubstrates(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z)) > 0;
        }

        public static bool HasSurfaceSubstrates(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSurfaceSubstrates();
        }

        /// <summary>
        /// Mixes two kinds of test. Ground call is checked by mask, so any value with XGO or XGV is
        /// excluded. B, O and Q are excluded only by exact equality, so a combined value such as
        /// B|D is not equal to B and still returns true.
        /// </summary>
        public static bool HasTaggingSector(this SitePurpose sitePurpose)
        {
            return !sitePurpose.IsGroundCall() && sitePurpose != SitePurpose.B && sitePurpose != SitePurpose.O &&
                   sitePurpose != SitePurpose.Q;
        }

        public static bool HasTaggingSector(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTaggingSector();
        }

        /// <summary>
        /// Only a nullable overload exists. The comparisons are lifted equality on the nullable
        /// value, so only purposes of exactly F, M or Q pass, and any combined flag value returns
        /// false.
        /// </summary>
        public static bool HasLogPercentSound(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue &&
                   (sitePurpose == SitePurpose.F || sitePurpose == SitePurpose.M || sitePurpose == SitePurpose.Q);
        }

        /// <summary>
        /// Tests C, E, F and O together with the literal 262144. This is HasShrubs' mask with C
        /// added.
        /// </summary>
        public static bool HasTransects(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.C | SitePurpose.E | SitePurpose.F | SitePurpose.O | (SitePurpose)262144)) > 0;
        }

        public static bool HasTransects(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTransects();
        }

        /// <summary>
        /// Exact equality excludes L, E, C, B and W, and the ground-call mask excludes anything
        /// carrying XGO or XGV. Every other value passes, including combined values such as L|F.
        /// </summary>
        public static bool HasTreeDetailDamageAndLoss(this SitePurpose sitePurpose)
        {
            return sitePurpose != SitePurpose.L && sitePurpose != SitePurpose.E && sitePurpose != SitePurpose.C &&
                   sitePurpose != SitePurpose.B && sitePurpose != SitePurpose.W && !sitePurpose.IsGroundCall();
        }

        public static bool HasTreeDetailDamageAndLoss(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTreeDetailDamageAndLoss();
        }

        /// <summary>
        /// Follows the HasTreeDetailDamageAndLoss pattern and further excludes exactly PSP, Y and
        /// A. Because the checks use equality, a combined value such as PSP|D still returns true.
        /// </summary>
        public static bool HasTreeDetailGrades(this SitePurpose sitePurpose)
        {
            return sitePurpose != SitePurpose.PSP && sitePurpose != SitePurpose.L && sitePurpose != SitePurpose.E &&
                   sitePurpose != SitePurpose.C && sitePurpose != SitePurpose.B && sitePurpose != SitePurpose.B &&
                   sitePurpose != SitePurpose.W && sitePurpose != SitePurpose.Y && !sitePurpose.IsGroundCall() &&
                   sitePurpose != SitePurpose.A;
        }

        public static bool HasTreeDetailGrades(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTreeDetailGrades();
        }

        /// <summary>
        /// Tests sixteen flags, including XGO and XGV. Unlike HasTreeDetailDamageAndLoss and
        /// HasTreeDetailGrades, this method lets ground-call purposes through.
        /// </summary>
        public static bool HasTreeDetails(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.F | SitePurpose.L | SitePurpose.M |
                                   SitePurpose.N | SitePurpose.O | SitePurpose.PSP | SitePurpose.Q | SitePurpose.T |
                                   SitePurpose.W | SitePurpose.Y | SitePurpose.Z | SitePurpose.XGO | SitePurpose.XGV |
                                   SitePurpose.S)) > 0;
        }

        public static bool HasTreeDetails(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTreeDetails();
        }

        public static bool HasTreeShrubHerbMoss(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O | (SitePurpose)262144)) > 0;
        }

        public static bool HasTreeShrubHerbMoss(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTreeShrubHerbMoss();
        }

        public static bool HasTreeShrubs(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.E | SitePurpose.F | SitePurpose.O)) > 0;
        }

        public static bool HasTreeShrubs(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasTreeShrubs();
        }

        /// <summary>
        /// Tests F, M and Y.
        /// </summary>
        public static bool HasWalkthrough(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.F | SitePurpose.M | SitePurpose.Y)) > 0;
        }

        public static bool HasWalkthrough(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasWalkthrough();
        }

        public static bool HasWestPlot(this SitePurpose sitePurpose)
        {
            return (sitePurpose & (SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q |
                                   SitePurpose.T | SitePurpose.W | SitePurpose.Z)) > 0;
        }

        public static bool HasWestPlot(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasWestPlot();
        }

        #endregion

        #region PlotMeasurementType extensions

        /// <summary>
        /// Gets the size of an Ocular Plot (if any), which is also the plot radius, in meters.
        /// </summary>
        /// <returns>The plot size in meters, or <c>null</c> if the plot does not have an associated plot size.</returns>
        public static float? EcoPlotRadius(this PlotMeasurementType plotMeasurementType)
        {
            // The radii pair with the ECO branch of PlotMeasurementTypesFromPlotCategory. Passing
            // this radius back with the ECO category returns the group that contains the type. For
            // example, SD gives 10, and a radius of 10 gives ECO, SD, SFA, SHRUBT and TAS.
            float? rv = null;
            switch (plotMeasurementType)
            {
                case PlotMeasurementType.HAM:
                    // 5.64 m is used by HAM alone; PlotMeasurementTypesFromPlotCategory sends 5.64
                    // back to HAM.
                    rv = 5.64f;
                    break;
                case PlotMeasurementType.RS:
                case PlotMeasurementType.SH:
                case PlotMeasurementType.SI:
                case PlotMeasurementType.SS:
                    rv = 25.0f;
                    break;

                case PlotMeasurementType.ECO:
                case PlotMeasurementType.SD:
                case PlotMeasurementType.SFA:
                case PlotMeasurementType.SHRUBT:
                case PlotMeasurementType.TAS:
                    rv = 10.0f;
                    break;

                // These three types have no radius and leave rv null. A null radius maps back to
                // exactly CWD, SURFS and SWD.
                case PlotMeasurementType.CWD:
                case PlotMeasurementType.SURFS:
                case PlotMeasurementType.SWD:
                    break;

                // Tree types such as TM, AuxN, SLTT and STUMPT reach this branch and throw rather
                // than return null, so callers may only pass ecology measurement types.
                default:
                    throw new ArgumentOutOfRangeException("plotMeasurementType");
            }
            return rv;
        }

        /// <summary>
        /// Gets the plot category corresponding to a plot measurement type.
        /// </summary>
        public static PlotCategory GetPlotCategory(this PlotMeasurementType plotMeasurementType,
            SitePurpose? sitePurpose)
        {
            // Every ecology measurement type collapses into the single ECO category here. Only the
            // radius from EcoPlotRadius tells them apart again on the way back.
            PlotCategory rv;
            switch (plotMeasurementType)
            {
                case PlotMeasurementType.AuxE:
                    rv = PlotCategory.AuxE;
                    break;
                case PlotMeasurementType.AuxN:
                    rv = PlotCategory.AuxN;
                    break;
                case PlotMeasurementType.AuxS:
                    rv = PlotCategory.AuxS;
                    break;
                case PlotMeasurementType.AuxW:
                    rv = PlotCategory.AuxW;
                    break;

                case PlotMeasurementType.CWD:
                case PlotMeasurementType.ECO:
                case PlotMeasurementType.HAM:
                case PlotMeasurementType.RS:
                case PlotMeasurementType.SH:
                case PlotMeasurementType.SD:
                case PlotMeasurementType.SFA:
                case PlotMeasurementType.SHRUBT:
                case PlotMeasurementType.SI:
                case PlotMeasurementType.SS:
                case PlotMeasurementType.SURFS:
                case PlotMeasurementType.SWD:
                case PlotMeasurementType.TAS:
                    rv = PlotCategory.ECO;
                    break;

                case PlotMeasurementType.SLTT:
                    rv = PlotCategory.SM;
                    break;

                case PlotMeasurementType.STUMPT:
                    rv = PlotCategory.ST;
                    break;

                case PlotMeasurementType.TM:
                    // TM depends on the site. A purpose carrying XGO or XGV gives GC. Any other
                    // purpose, and a missing purpose, gives TD.
                    rv = sitePurpose.HasValue && sitePurpose.IsGroundCall() ? PlotCategory.GC : PlotCategory.TD;
                    break;

                // Throws for any value that has no case label, including combined flag values of
                // PlotMeasurementType.
                default:
                    throw new ArgumentOutOfRangeException("plotMeasurementType");
            }
            return rv;
        }

        /// <summary>
        /// Matches the four auxiliary types exactly. A combined flag value is not one of the case
        /// labels and returns false.
        /// </summary>
        public static bool IsAuxiliaryTreePlotMeasurement(this PlotMeasurementType plotMeasurementType)
        {
            bool rv;
            switch (plotMeasurementType)
            {
                case PlotMeasurementType.AuxN:
                case PlotMeasurementType.AuxS:
                case PlotMeasurementType.AuxE:
                case PlotMeasurementType.AuxW:
                    rv = true;
                    break;

                default:
                    rv = false;
                    break;
            }
            return rv;
        }

        public static bool IsTreeMeasurement(this PlotMeasurementType plotMeasurementType)
        {
            // A mask test, so a combined value that contains TM or any Aux flag passes.
            // IsTreePlotMeasurement uses exact matching instead. The two agree on single defined
            // values.
            return (plotMeasurementType & (PlotMeasurementType.TM | PlotMeasurementType.AuxE | PlotMeasurementType.AuxN | PlotMeasurementType.AuxS | PlotMeasurementType.AuxW)) > 0;
        }
        public static bool PlotCollectedTrees(this string collectionStatus)
        {
            // Matches only the exact, case-sensitive codes COL and NIL. Null and any other text
            // give false.
            return collectionStatus != null
                   && (collectionStatus == "COL" ||
                   collectionStatus == "NIL");
        }

        public static bool IsEmptyTreeAnomalyCode(this string anomaly)
        {
            // string.Contains tests for a substring, so D, H, N, DH, HN and DHN return true. DN
            // returns false because it is not a contiguous part of DHN. Null or empty input
            // returns false.
            return !anomaly.IsNullOrEmpty() && "DHN".Contains(anomaly);
        }

        public static bool IsTreeMeasurementCategory(this string plotCategoryCode)
        {
            // Compares against enum member names from ToString, such as AuxE, TD and GC. It does
            // not use the spaced codes from ToCode, so AUX E returns false while AuxE returns
            // true.
            return plotCategoryCode == PlotCategory.AuxE.ToString() ||
                   plotCategoryCode == PlotCategory.AuxN.ToString() ||
                   plotCategoryCode == PlotCategory.AuxS.ToString() ||
                   plotCategoryCode == PlotCategory.AuxW.ToString() ||
                   plotCategoryCode == PlotCategory.TD.ToString() ||
                   plotCategoryCode == PlotCategory.GC.ToString();
        }

        public static bool IsAuxiliaryTreePlotCategory(this PlotCategory plotCategory)
        {
            // A mask test over the four auxiliary categories. TD and GC are left out, so the
            // centre plot and ground-call plot do not count as auxiliary.
            return (plotCategory & (PlotCategory.AuxE | PlotCategory.AuxN | PlotCategory.AuxS | PlotCategory.AuxW)) > 0;
        }

        public static bool IsTreePlotCategory(this PlotCategory plotCategory)
        {
            // Tree categories are the four auxiliary ones plus GC and TD. TreePlotMeasurementType
            // uses this as its gate before it picks a measurement type.
            return (plotCategory & (PlotCategory.GC | PlotCategory.AuxE | PlotCategory.AuxN | PlotCategory.AuxS | PlotCategory.AuxW | PlotCategory.TD)) > 0;
        }

        public static bool IsTreePlotMeasurement(this PlotMeasurementType plotMeasurementType)
        {
            // Exact matching: TM itself or one of AuxE, AuxN, AuxS and AuxW.
            // ToHostCode(PlotMeasurementType) uses this to fold all of them into TM.
            return plotMeasurementType == PlotMeasurementType.TM || plotMeasurementType.IsAuxiliaryTreePlotMeasurement();
        }
        #endregion

        #region SiteVisitPurpose extensions

        public static bool IsEstablishment(this SiteVisitPurpose siteVisitPurpose)
        {
            // Each test in this region masks a single flag, so a combined value such as
            // Establishment|QualityAssurance passes both IsEstablishment and IsQualityAssurance.
            return (siteVisitPurpose & SiteVisitPurpose.Establishment) > 0;
        }

        public static bool IsEstablishment(this SiteVisitPurpose? siteVisitPurpose)
        {
            return siteVisitPurpose.HasValue && siteVisitPurpose.Value.IsEstablishment();
        }

        public static bool IsMatch(this SiteVisitPurpose siteVisitPurpose)
        {
            return (siteVisitPurpose & SiteVisitPurpose.Match) > 0;
        }

        public static bool IsMatch(this SiteVisitPurpose? siteVisitPurpose)
        {
            return siteVisitPurpose.HasValue && siteVisitPurpose.Value.IsMatch();
        }

        public static bool IsQualityAssurance(this SiteVisitPurpose siteVisitPurpose)
        {
            return (siteVisitPurpose & SiteVisitPurpose.QualityAssurance) > 0;
        }

        public static bool IsQualityAssurance(this SiteVisitPurpose? siteVisitPurpose)
        {
            return siteVisitPurpose.HasValue && siteVisitPurpose.Value.IsQualityAssurance();
        }

        /// <summary>
        /// IsReconnaisance and IsSilviculture have no nullable overloads, unlike the three tests
        /// above them.
        /// </summary>
        public static bool IsReconnaisance(this SiteVisitPurpose siteVisitPurpose)
        {
            return (siteVisitPurpose & SiteVisitPurpose.Reconnaisance) > 0;
        }

        public static bool IsSilviculture(this SiteVisitPurpose siteVisitPurpose)
        {
            return (siteVisitPurpose & SiteVisitPurpose.Silviculture) > 0;
        }

        public static bool IsStandard(this SiteVisitPurpose siteVisitPurpose)
        {
            // True when either Establishment or Remeasurement is present in the value.
            return (siteVisitPurpose & (SiteVisitPurpose.Establishment | SiteVisitPurpose.Remeasurement)) > 0;
        }

        #endregion

        public static bool AnomalyTreeCanBeLsc(this TreeDetailVm tdVm)
        {
            // An empty anomaly, or one that is a substring of FMPZ, allows the tree. For example M
            // and MP pass, while D and FP fail because neither is a contiguous part of FMPZ.
            return tdVm.MeasurementAnomaly.IsNullOrEmpty() || "FMPZ".Contains(tdVm.MeasurementAnomaly);
        }

        public static bool AnomalyTreeCanTopHeight(this TreeDetailVm tdVm)
        {
            // Delegates to AnomalyTreeCanBeLsc, so top-height eligibility follows the same FMPZ
            // substring rule.
            return tdVm.AnomalyTreeCanBeLsc();
        }

        public static bool IsEnhancedTree(this TreeDetailVm tdVm)
        {
            // A TM tree is always enhanced. A tree from any other plot type is enhanced only if
            // DamageAgent0 is not empty.
            return tdVm.PlotMeasurementType == PlotMeasurementType.TM || !tdVm.DamageAgent0.IsNullOrEmpty();
        }

        public static bool IsUnenhancedAuxPlotTree(this TreeDetailVm tdVm)
        {
            // Not fully the inverse of IsEnhancedTree. A non-TM tree with no species and no
            // DamageAgent0 is neither enhanced nor unenhanced.
            return tdVm.PlotMeasurementType != PlotMeasurementType.TM && !tdVm.Species.IsNullOrEmpty() &&
                   tdVm.DamageAgent0.IsNullOrEmpty();
        }

        public static bool IsYsm(this SitePurpose sitePurpose)
        {
            // Tests only the Y flag. IsEarlyYsm below tests S instead.
            return (sitePurpose & SitePurpose.Y) > 0;
        }

        public static bool IsYsm(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsYsm();
        }

        public static bool IsEarlyYsm(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.S) > 0;
        }

        public static bool IsEarlyYsm(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsEarlyYsm();
        }

        /// <summary>
        /// Gives the measurement types merged as one group for each merge kind. Only the VRI-style
        /// purposes listed, F and Y (the purposes a handheld upload must merge: D and Y) are
        /// supported; any other purpose, including PSP, L, M and S, throws.
        /// </summary>
        public static IEnumerable<PlotMeasurementType> MergePlotMeasurementTypes(this SitePurpose sitePurpose, MergeType mergeType)
        {
            // Switches on the exact purpose, so a combined flag value matches no case and throws.
            // The CoarseWoodyDebris group is identical in both branches.
            switch (sitePurpose)
            {
                case SitePurpose.B:
                case SitePurpose.C:
                case SitePurpose.D:
                case SitePurpose.E:
                case SitePurpose.N:
                case SitePurpose.O:
                case SitePurpose.OTH:
                case SitePurpose.Q:
                case SitePurpose.W:
                case SitePurpose.Z:
                    switch (mergeType)
                    {
                        case MergeType.Trees:
                            return new[]
                            {
                                PlotMeasurementType.AuxE,
                                PlotMeasurementType.AuxN,
                                PlotMeasurementType.AuxS,
                                PlotMeasurementType.AuxW,
                                PlotMeasurementType.SLTT,
                                PlotMeasurementType.STUMPT,
                                PlotMeasurementType.TM
                            };
                        // The same ten ecology types are returned for the F and Y branch below.
                        case MergeType.Ecology:
                            return new[]
                            {
                                PlotMeasurementType.ECO,
                                PlotMeasurementType.HAM,
                                PlotMeasurementType.RS,
                                PlotMeasurementType.SH,
                                PlotMeasurementType.SD,
                                PlotMeasurementType.SFA,
                                PlotMeasurementType.SHRUBT,
                                PlotMeasurementType.SI,
                                PlotMeasurementType.SURFS,
                                PlotMeasurementType.TAS
                            };
                        case MergeType.CoarseWoodyDebris:
                            return new[]
                            {
                                PlotMeasurementType.CWD,
                                PlotMeasurementType.SWD
                            };
                        // Any merge kind other than Trees, Ecology and CoarseWoodyDebris throws,
                        // for the VRI-style purposes as well as for F and Y.
                        default:
                            throw new ArgumentOutOfRangeException("mergeType");
                    }

                case SitePurpose.F:
                case SitePurpose.Y:
                    switch (mergeType)
                    {
                        // F and Y have no auxiliary plots, so their Trees group leaves out AuxE to AuxW.
                        case MergeType.Trees:
                            return new[]
                            {
                                PlotMeasurementType.SLTT,
                                PlotMeasurementType.STUMPT,
                                PlotMeasurementType.TM
                            };
                        case MergeType.Ecology:
                            return new[]
                            {
                                PlotMeasurementType.ECO,
                                PlotMeasurementType.HAM,
                                PlotMeasurementType.RS,
                                PlotMeasurementType.SH,
                                PlotMeasurementType.SD,
                                PlotMeasurementType.SFA,
                                PlotMeasurementType.SHRUBT,
                                PlotMeasurementType.SI,
                                PlotMeasurementType.SURFS,
                                PlotMeasurementType.TAS,
                            };
                        case MergeType.CoarseWoodyDebris:
                            return new[]
                            {
                                PlotMeasurementType.CWD,
                                PlotMeasurementType.SWD
                            };
                        default:
                            throw new ArgumentOutOfRangeException("mergeType");
                    }


                default:
                    throw new ArgumentOutOfRangeException("sitePurpose");

            }
        }
        /// <summary>
        /// Gets the human readable name for the enum.
        /// </summary>
        public static string Name(this PlotCategory plotCategory)
        {
            // Every PlotCategory without a case label throws.
            string rv = null;
            switch (plotCategory)
            {

                case PlotCategory.AuxE:
                    rv = "East";
                    break;
                case PlotCategory.AuxN:
                    rv = "North";
                    break;
                case PlotCategory.AuxS:
                    rv = "South";
                    break;
                case PlotCategory.AuxW:
                    rv = "West";
                    break;
                case PlotCategory.ECO:
                    rv = "Ecology Plot";
                    break;
                case PlotCategory.SM:
                    rv = "Small Tree Dot Tally";
                    break;
                case PlotCategory.ST:
                    rv = "Stump Plot";
                    break;
                case PlotCategory.TD:
                    rv = "IPC";
                    break;
                case PlotCategory.GC:
                    rv = "Ground Call";
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return rv;
        }

        public static string Name(this PlotMeasurementType plotMeasurementType)
        {
            // Only eight types are named. Every other type, such as SLTT or CWD, returns an empty
            // string instead of throwing. TM shares the text IPC with the TD category's name.
            var rv = string.Empty;
            switch (plotMeasurementType)
            {
                case PlotMeasurementType.AuxE:
                    rv = "E";
                    break;
                case PlotMeasurementType.AuxN:
                    rv = "N";
                    break;
                case PlotMeasurementType.AuxS:
                    rv = "S";
                    break;
                case PlotMeasurementType.AuxW:
                    rv = "W";
                    break;
                case PlotMeasurementType.ECO:
                    rv = "Ecology";
                    break;
                case PlotMeasurementType.HAM:
                    rv = "Shrub, Herb and Moss";
                    break;
                case PlotMeasurementType.RS:
                    rv = "Range";
                    break;
                case PlotMeasurementType.TM:
                    rv = "IPC";
                    break;
            }
            return rv;
        }

        public static int Order(this PlotMeasurementType plotMeasurementType)
        {
            // Gives sort positions N=1, E=2, S=3 and W=4. Every other type returns 0, so an
            // ascending sort puts non-auxiliary types first and then the compass plots clockwise
            // from north.
            var rv = 0;
            switch (plotMeasurementType)
            {
                case PlotMeasurementType.AuxN:
                    rv = 1;
                    break;
                case PlotMeasurementType.AuxE:
                    rv = 2;
                    break;
                case PlotMeasurementType.AuxS:
                    rv = 3;
                    break;
                case PlotMeasurementType.AuxW:
                    rv = 4;
                    break;
            }
            return rv;
        }

        public static IEnumerable<PlotCategory> PlotCategories(this SitePurpose sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            // Matches exact purposes only. The first group has no ST stump category, and F has no
            // auxiliary categories. Any purpose without a label, such as S or a combined flag
            // value, throws and puts the purpose text into the message.
            IEnumerable<PlotCategory> rv = null;
            switch (sitePurpose)
            {
                case SitePurpose.C:
                case SitePurpose.E:
                case SitePurpose.N:
                case SitePurpose.OTH:
                case SitePurpose.W:
                    rv = new[]
                    {
                        PlotCategory.AuxE,
                        PlotCategory.AuxN,
                        PlotCategory.AuxS,
                        PlotCategory.AuxW,
                        PlotCategory.ECO,
                        PlotCategory.SM,
                        PlotCategory.TD
                    };
                    break;
                case SitePurpose.B:
                case SitePurpose.D:
                case SitePurpose.O:
                case SitePurpose.Q:
                case SitePurpose.T:
                case SitePurpose.Z:
                    rv = new[]
                    {
                        PlotCategory.AuxE,
                        PlotCategory.AuxN,
                        PlotCategory.AuxS,
                        PlotCategory.AuxW,
                        PlotCategory.ECO,
                        PlotCategory.SM,
                        PlotCategory.ST,
                        PlotCategory.TD,
                    };
                    break;
                case SitePurpose.F:
                    rv = new[]
                    {
                        PlotCategory.ECO,
                        PlotCategory.SM,
                        PlotCategory.ST,
                        PlotCategory.TD,
                    };
                    break;

                case SitePurpose.L:
                    rv = new[]
                    {
                        PlotCategory.TD
                    };
                    break;

                case SitePurpose.XGO:
                case SitePurpose.XGV:
                    rv = new[]
                    {
                        PlotCategory.GC,
                    };
                    break;

                case SitePurpose.M:
                case SitePurpose.Y:
                case SitePurpose.A:
                    rv = new[]
                    {
                        PlotCategory.SM,
                        PlotCategory.ST,
                        PlotCategory.TD,
                    };
                    break;

                case SitePurpose.PSP:
                    // The PSP sub-purpose is compared by exact equality with PspSitePurpose.S,
                    // which leaves only TD. A null or any other sub-purpose gives SM and TD.
                    rv = pspSitePurpose.HasValue && pspSitePurpose.Value == PspSitePurpose.S
                        ? new[]
                        {
                            PlotCategory.TD,
                        }
                        : new[]
                        {
                            PlotCategory.SM,
                            PlotCategory.TD,
                        };
                    break;

                default:
                    throw new ArgumentOutOfRangeException("sitePurpose", sitePurpose.ToString());
            }
            return rv;
        }

        public static PlotCategory PlotCategoryFromCode(this string plotCategoryCode)
        {
            // Exact, case-sensitive matching, with the space inside the AUX and IPC codes. GC, GCC
            // and GCM all map to GC. A null code matches no case and reaches the
            // ArgumentException.
            PlotCategory rv;
            switch (plotCategoryCode)
            {
                case "AUX E":
                    rv = PlotCategory.AuxE;
                    break;
                case "AUX N":
                    rv = PlotCategory.AuxN;
                    break;
                case "AUX S":
                    rv = PlotCategory.AuxS;
                    break;
                case "AUX W":
                    rv = PlotCategory.AuxW;
                    break;
                case "IPC ECO":
                    rv = PlotCategory.ECO;
                    break;
                case "IPC SM":
                    rv = PlotCategory.SM;
                    break;
                case "IPC ST":
                    rv = PlotCategory.ST;
                    break;
                case "IPC TD":
                    rv = PlotCategory.TD;
                    break;

                case "GC":
                case "GCC":
                case "GCM":
                    rv = PlotCategory.GC;
                    break;

                default:
                    throw new ArgumentException(
                        "There is no plot category for the string " + plotCategoryCode);
            }
            return rv;
        }

        public static IEnumerable<string> PlotMeasurementTypeCodesFromPlotCategory(this string plotCategory, float? plotRadius, SitePurpose sitePurpose)
        {
            // Chains the string overload of PlotMeasurementTypesFromPlotCategory with the enum
            // names. For example, IPC ECO with radius 25 yields RS, SH, SI and SS, and AUX N
            // yields TM.
            return PlotMeasurementTypesFromPlotCategory(plotCategory, plotRadius, sitePurpose).Select(pmt => pmt.ToString());
        }

        public static IEnumerable<PlotMeasurementType> PlotMeasurementTypes(this SitePurpose sitePurpose, PspSitePurpose? pspSitePurpose)
        {
            // Matches exact purposes, and a combined flag value throws. M yields SLTT, STUMPT and
            // TM, while L, S, Y, XGO and XGV yield TM alone.
            switch (sitePurpose)
            {
                case SitePurpose.B:
                case SitePurpose.C:
                case SitePurpose.D:
                case SitePurpose.E:
                case SitePurpose.N:
                case SitePurpose.O:
                case SitePurpose.OTH:
                case SitePurpose.Q:
                case SitePurpose.W:
                case SitePurpose.Z:
                    return new[]
                    {
                        PlotMeasurementType.AuxE,
                        PlotMeasurementType.AuxN,
                        PlotMeasurementType.AuxS,
                        PlotMeasurementType.AuxW,
                        PlotMeasurementType.SLTT,
                        PlotMeasurementType.STUMPT,
                        PlotMeasurementType.CWD,
                        PlotMeasurementType.ECO,
                        PlotMeasurementType.HAM,
                        PlotMeasurementType.RS,
                        PlotMeasurementType.SH,
                        PlotMeasurementType.SD,
                        PlotMeasurementType.SFA,
                        PlotMeasurementType.SHRUBT,
                        PlotMeasurementType.SI,
                        PlotMeasurementType.SLTT,
                        PlotMeasurementType.SS,
                        PlotMeasurementType.SURFS,
                        PlotMeasurementType.SWD,
                        PlotMeasurementType.TAS,
                        PlotMeasurementType.TM
                    };

                case SitePurpose.F:
                    return new[]
                    {
                        PlotMeasurementType.CWD,
                        PlotMeasurementType.ECO,
                        PlotMeasurementType.HAM,
                        PlotMeasurementType.RS,
                        PlotMeasurementType.SH,
                        PlotMeasurementType.SD,
                        PlotMeasurementType.SFA,
                        PlotMeasurementType.SHRUBT,
                        PlotMeasurementType.SI,
                        PlotMeasurementType.SS,
                        PlotMeasurementType.SLTT,
                        PlotMeasurementType.SURFS,
                        PlotMeasurementType.STUMPT,
                        PlotMeasurementType.SWD,
                        PlotMeasurementType.TAS,
                        PlotMeasurementType.TM
                    };

                case SitePurpose.L:
                    return new[]
                    {
                        PlotMeasurementType.TM
                    };

                case SitePurpose.M:
                    return new[]
                    {
                        PlotMeasurementType.SLTT,
                        PlotMeasurementType.STUMPT,
                        PlotMeasurementType.TM
                    };

                case SitePurpose.PSP:
                    // Uses the IsPspLite mask on the sub-purpose, so any value that shares a bit
                    // with 32 leaves TM alone. A null or other sub-purpose adds SLTT.
                    return pspSitePurpose.HasValue && pspSitePurpose.Value.IsPspLite() ? new[]
                    {
                        PlotMeasurementType.TM
                    } : new[]
                    {
                        PlotMeasurementType.SLTT,
                        PlotMeasurementType.TM
                    };

                case SitePurpose.S:
                case SitePurpose.Y:
                    return new[]
                    {
                        PlotMeasurementType.TM
                    };

                case SitePurpose.XGO:
                case SitePurpose.XGV:
                    return new[]
                    {
                        PlotMeasurementType.TM
                    };

                default:
                    throw new ArgumentOutOfRangeException("sitePurpose");
            }
        }

        /// <summary>
        /// Gets the IPC measurement types associated with the plot category.
        /// </summary>
        public static IEnumerable<PlotMeasurementType> PlotMeasurementTypesFromPlotCategory(this PlotCategory plotCategory,
            float? plotRadius, bool ignoreRadiusInSelection, SitePurpose sitePurpose)
        {
            // With ignoreRadiusInSelection set, ECO returns all thirteen ecology types. Otherwise
            // the radius chooses one group, checking null first and then 5.64, 10 and 25. Non-ECO
            // categories ignore both the radius and the flag.
            IEnumerable<PlotMeasurementType> rv = null;
            switch (plotCategory)
            {
                case PlotCategory.ECO:
                    if (ignoreRadiusInSelection)
                    {
                         rv = new[]
                        {
                            PlotMeasurementType.CWD, PlotMeasurementType.ECO, PlotMeasurementType.HAM, PlotMeasurementType.RS,
                            PlotMeasurementType.SD, PlotMeasurementType.SFA, PlotMeasurementType.SHRUBT, PlotMeasurementType.SH,
                            PlotMeasurementType.SI, PlotMeasurementType.SS, PlotMeasurementType.SURFS, PlotMeasurementType.SWD,
                            PlotMeasurementType.TAS
                        };
                        break;
                    }


                    if (plotRadius == null)
                    {
                        rv = new[] { PlotMeasurementType.CWD, PlotMeasurementType.SURFS, PlotMeasurementType.SWD };
                        break;
                    }

                    // Float radii are compared with FloatingPointEqual rather than ==, so a stored
                    // 5.64 that has gone through float arithmetic can still select HAM.
                    if (plotRadius.FloatingPointEqual(5.64f))
                    {
                        rv = new[] { PlotMeasurementType.HAM };
                        break;
                    }

                    if (plotRadius.FloatingPointEqual(10))
                    {
                        rv = new[] { PlotMeasurementType.ECO, PlotMeasurementType.SD, PlotMeasurementType.SFA, PlotMeasurementType.SHRUBT, PlotMeasurementType.TAS };
                        break;
                    }

                    if (plotRadius.FloatingPointEqual(25))
                    {
                        rv = new[]
                        {
                            PlotMeasurementType.RS, PlotMeasurementType.SH, PlotMeasurementType.SI, PlotMeasurementType.SS
                        };
                        break;
                    }

                    // Any radius other than null, 5.64, 10 or 25 throws, for example 7. Callers
                    // that only need every ecology type should pass ignoreRadiusInSelection as
                    // true.
                    throw new ArgumentException(
                        string.Format("There are no plot measurement types for an IPC Eco plot with a size of {0}.",
                            plotRadius));

                // All tree categories map to TM, so the direction of an auxiliary plot is lost
                // here. TreePlotMeasurementType keeps AuxE to AuxW separate.
                case PlotCategory.GC:
                case PlotCategory.AuxE:
                case PlotCategory.AuxN:
                case PlotCategory.AuxS:
                case PlotCategory.AuxW:
                case PlotCategory.TD:
                    rv = new[] { PlotMeasurementType.TM };
                    break;
                case PlotCategory.SM:
                    rv = new[] { PlotMeasurementType.SLTT };
                    break;
                case PlotCategory.ST:
                    rv = new[] { PlotMeasurementType.STUMPT };
                    break;
                default:
                    throw new ArgumentOutOfRangeException("plotCategory");
            }
            return rv;
        }

        public static IEnumerable<PlotMeasurementType> PlotMeasurementTypesFromPlotCategory(this string plotCategoryCode,
            float? plotRadius, SitePurpose sitePurpose)
        {
            // Throws ArgumentException for an unknown code before the radius is looked at. The
            // radius is always applied, since false is passed for ignoreRadiusInSelection.
            var category = plotCategoryCode.PlotCategoryFromCode();
            return category.PlotMeasurementTypesFromPlotCategory(plotRadius, false, sitePurpose);
        }

        public static string SitePurposeCategoryName(this SitePurpose sitePurpose)
        {
            // For example, a purpose that maps to Psp gives PSP. When no category matches, the
            // null nullable's ToString gives an empty string, so the result is empty rather than
            // an exception.
            return sitePurpose.ToSitePurposeCategory().ToString().ToUpper();
        }

        public static bool IsQa(this string purpose)
        {
            // Exact, case-sensitive comparison with QA. Null returns false.
            return purpose != null && purpose == VISIT_PURPOSE_CODE_QA;
        }

        public static string ToHostCode(this SiteVisitPurpose purpose)
        {
            // Remeasurement gives REM from ToCode, which becomes RE-MEAS here. Every other purpose
            // keeps its ToCode value, and ToSiteVisitPurpose accepts both REM and RE-MEAS.
            var code = purpose.ToCode();
            return code == VISIT_PURPOSE_CODE_REMEASURE ? "RE-MEAS" : code;
        }

        /// <summary>
        /// Gets the human-friendly representation of the Site Visit Purpose.
        /// E.g., Establishment is "EST".
        /// </summary>
        public static string ToCode(this SiteVisitPurpose purpose)
        {
            // Switches on exact values, so a combined flag value throws
            // ArgumentOutOfRangeException.
            switch (purpose)
            {
                case SiteVisitPurpose.Establishment:
                    return VISIT_PURPOSE_CODE_ESTABLISH;
                case SiteVisitPurpose.Match:
                    return "MATCH";
                case SiteVisitPurpose.QualityAssurance:
                    return VISIT_PURPOSE_CODE_QA;
                case SiteVisitPurpose.Remeasurement:
                    return VISIT_PURPOSE_CODE_REMEASURE;
                case SiteVisitPurpose.Reconnaisance:
                    return "RECON";
                case SiteVisitPurpose.Silviculture:
                    return "SILV";

                default:
                    throw new ArgumentOutOfRangeException("purpose");
            }
        }

        public static string ToCode(this PlotCategory plotCategory)
        {
            // The reverse of PlotCategoryFromCode for single categories. GC always comes out as
            // GC, never as GCC or GCM. Unlisted values throw NotImplementedException.
            switch (plotCategory)
            {
                case PlotCategory.AuxE:
                    return "AUX E";
                case PlotCategory.AuxN:
                    return "AUX N";
                case PlotCategory.AuxS:
                    return "AUX S";
                case PlotCategory.AuxW:
                    return "AUX W";
                case PlotCategory.ECO:
                    return "IPC ECO";
                case PlotCategory.SM:
                    return "IPC SM";
                case PlotCategory.ST:
                    return "IPC ST";
                case PlotCategory.TD:
                    return "IPC TD";
                case PlotCategory.GC:
                    return "GC";
                default:
                    throw new NotImplementedException();
            }
        }

        public static PlotCategory ToEnum(this string plotCategoryCode)
        {
            // Accepts the same codes as PlotCategoryFromCode except GCC and GCM, which reach the
            // NotImplementedException below here. PlotCategoryFromCode maps them to GC.
            switch (plotCategoryCode)
            {
                case "AUX E":
                    return PlotCategory.AuxE;
                case "AUX N":
                    return PlotCategory.AuxN;
                case "AUX S":
                    return PlotCategory.AuxS;
                case "AUX W":
                    return PlotCategory.AuxW;
                case "IPC ECO":
                    return PlotCategory.ECO;
                case "IPC SM":
                    return PlotCategory.SM;
                case "IPC ST":
                    return PlotCategory.ST;
                case "IPC TD":
                    return PlotCategory.TD;
                case "GC":
                    return PlotCategory.GC;
            }
            throw new NotImplementedException();
        }

        public static SitePurposeCategory? ToSitePurposeCategory(this SitePurpose sitePurpose)
        {
            // The first matching test wins, in the order Cmi, Nfi, Psp, Vri, GroundCall, Early,
            // Nvaf. For example, L|F is reported as Cmi. Null is returned when no test matches.
            SitePurposeCategory? categoryName = null;
            if (sitePurpose.IsCmi())
            {
                categoryName = SitePurposeCategory.Cmi;
            }
            else if (sitePurpose.IsNfi())
            {
                categoryName = SitePurposeCategory.Nfi;
            }
            else if (sitePurpose.IsPsp())
            {
                categoryName = SitePurposeCategory.Psp;
            }
            else if (sitePurpose.IsVri())
            {
                categoryName = SitePurposeCategory.Vri;
            }
            else if (sitePurpose.IsGroundCall())
            {
                categoryName = SitePurposeCategory.GroundCall;
            }
            else if (sitePurpose.IsEarlyYsm())
            {
                categoryName = SitePurposeCategory.Early;
            }
            else if (sitePurpose.IsNvaf())
            {
                categoryName = SitePurposeCategory.Nvaf;
            }
            return categoryName;
        }

        public static SiteVisitPurpose ToSiteVisitPurpose(this string code)
        {
            // Accepts both REM and RE-MEAS for Remeasurement, so ToCode and ToHostCode output both
            // parse back. Null or unknown codes throw.
            switch (code)
            {
                case VISIT_PURPOSE_CODE_ESTABLISH:
                    return SiteVisitPurpose.Establishment;
                case "MATCH":
                    return SiteVisitPurpose.Match;
                case VISIT_PURPOSE_CODE_QA:
                    return SiteVisitPurpose.QualityAssurance;
                case VISIT_PURPOSE_CODE_REMEASURE:
                case "RE-MEAS":
                    return SiteVisitPurpose.Remeasurement;
                case "RECON":
                    return SiteVisitPurpose.Reconnaisance;
                case "SILV":
                    return SiteVisitPurpose.Silviculture;

                default:
                    throw new ArgumentOutOfRangeException("code");
            }
        }

        public static string ToHostCode(this PlotMeasurementType plotType)
        {
            // Folds every tree plot type, including AuxN to AuxW, into the host code TM. Other
            // types keep their enum name.
            return plotType.IsTreePlotMeasurement() ? PlotMeasurementType.TM.ToString() : plotType.ToString();
        }

        public static PlotMeasurementType? TreePlotMeasurementType(this PlotCategory plotCategory)
        {
            // Returns null for ECO, SM and ST. GC and TD both give TM, and each auxiliary category
            // gives the measurement type of the same direction.
            PlotMeasurementType? plotMeasurementType = null;
            if (plotCategory.IsTreePlotCategory())
            {
                switch (plotCategory)
                {
                    case PlotCategory.AuxE:
                        plotMeasurementType = PlotMeasurementType.AuxE;
                        break;
                    case PlotCategory.AuxN:
                        plotMeasurementType = PlotMeasurementType.AuxN;
                        break;
                    case PlotCategory.AuxS:
                        plotMeasurementType = PlotMeasurementType.AuxS;
                        break;
                    case PlotCategory.AuxW:
                        plotMeasurementType = PlotMeasurementType.AuxW;
                        break;
                    case PlotCategory.TD:
                    case PlotCategory.GC:
                        plotMeasurementType = PlotMeasurementType.TM;
                        break;
                }
            }
            return plotMeasurementType;
        }

        public static bool IsNsampleSource(this SitePurpose sitePurpose)
        {
            // Exact match on B, D, O, Q, T and Z, the same purposes that PlotCategories gives both
            // the auxiliary and the ST categories. Combined values return false.
            bool rv;
            switch (sitePurpose)
            {
                case SitePurpose.B:
                case SitePurpose.D:
                case SitePurpose.O:
                case SitePurpose.Q:
                case SitePurpose.T:
                case SitePurpose.Z:
                    rv = true;
                    break;

                default:
                    rv = false;
                    break;
            }
            return rv;
        }

        public static bool IsCmi(this SitePurpose sitePurpose)
        {
            // Tests L, M, Y and S. Because S is in this mask, ToSitePurposeCategory classes any
            // purpose with S as Cmi.
            return (sitePurpose & (SitePurpose.L | SitePurpose.M | SitePurpose.Y | SitePurpose.S)) > 0;
        }

        public static bool IsCmi(this SitePurpose? sitePurpose)
        {
            // Repeats the mask from the non-nullable overload instead of calling it, so a change
            // to one mask has to be made in both.
            return sitePurpose.HasValue && (sitePurpose.Value & (SitePurpose.L | SitePurpose.M | SitePurpose.Y | SitePurpose.S)) > 0;
        }

        public static bool IsCmiLite(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsCmiLite();
        }

        public static bool IsCmiLite(this SitePurpose sitePurpose)
        {
            // Only the L flag counts, so a purpose with L passes both IsCmiLite and IsCmi.
            return (sitePurpose & SitePurpose.L) > 0;
        }

        public static bool IsGroundCall(this SitePurpose sitePurpose)
        {
            // A mask test: any value carrying XGO or XGV counts. The exclusions in
            // HasTaggingSector, HasTreeDetailDamageAndLoss and HasTreeDetailGrades rely on this.
            return (sitePurpose & (SitePurpose.XGO | SitePurpose.XGV)) > 0;
        }

        public static bool IsGroundCall(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsGroundCall();
        }

        public static bool IsNfi(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.F) > 0;
        }

        public static bool IsNfi(this SitePurpose? sitePurpose)
        {
            // Tests F inline, the same single flag as the non-nullable overload.
            return sitePurpose.HasValue && (sitePurpose.Value & SitePurpose.F) > 0;
        }

        public static bool IsNvaf(this SitePurpose sitePurpose)
        {
            // Tests the literal mask 7168, the same literal that is included in HasAccessNotes,
            // HasHeader, HasNavigation and HasPlotCluster.
            return (sitePurpose & (SitePurpose)7168) > 0;
        }

        public static bool IsNvaf(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsNvaf();
        }

        public static bool HasSuccessionAdditional(this SitePurpose sitePurpose)
        {
            // Tests the F flag alone. HasSuccessionAdditionalNaturalDisturbance below uses the
            // same flag.
            return (sitePurpose & SitePurpose.F) > 0;
        }

        public static bool HasSuccessionAdditional(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSuccessionAdditional();
        }

        public static bool HasSuccessionAdditionalNaturalDisturbance(this SitePurpose sitePurpose)
        {
            return (sitePurpose & SitePurpose.F) > 0;
        }

        public static bool HasSuccessionAdditionalNaturalDisturbance(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.HasSuccessionAdditionalNaturalDisturbance();
        }

        public static bool UsesPlantedTreeFlag(this SitePurpose? sitePurpose)
        {
            // Exact lifted equality, so only purposes of exactly A, F, M or Y pass. Null and
            // combined values return false.
            return sitePurpose.HasValue && (sitePurpose == SitePurpose.A ||
                   sitePurpose == SitePurpose.F ||
                   sitePurpose == SitePurpose.M ||
                   sitePurpose == SitePurpose.Y);
        }

        public static bool IsVri(this SitePurpose sitePurpose)
        {
            // Tests eleven flags: B, C, D, E, N, O, OTH, Q, T, W and Z. ToSitePurposeCategory
            // reaches this test only when the Cmi, Nfi and Psp tests have all failed.
            return (sitePurpose & (SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.N |
                                   SitePurpose.O | SitePurpose.OTH | SitePurpose.Q | SitePurpose.T | SitePurpose.W |
                                   SitePurpose.Z)) > 0;
        }

        public static bool IsVri(this SitePurpose? sitePurpose)
        {
            return sitePurpose.HasValue && sitePurpose.Value.IsVri();
        }

        /// <summary>
        /// This indicates whether a NavigationVm may be paged in EFR for the given site purpose.
        /// </summary>
        public static bool SitePurposeMayPageInEfr(this SitePurpose? sitePurpose)
        {
            // True when the PSP flag is present alongside any others, or when the purpose is
            // exactly A. Null returns false.
            return sitePurpose != null &&
                   (sitePurpose.Value.IsPsp() || sitePurpose.Value == SitePurpose.A);
        }
    }
}
