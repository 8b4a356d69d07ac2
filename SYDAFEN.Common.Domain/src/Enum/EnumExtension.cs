/*
 * Maps the site's enums to each other and to their string codes, and answers which survey
 * components a site purpose includes. Most SitePurpose predicates AND the value with a fixed bit
 * mask and test for a nonzero result, so a value that combines several purposes passes if any one
 * of its bits is in the mask. A few instead compare with == or switch on exact members, and there
 * a combined value fails or throws. Each nullable overload returns false for null and otherwise
 * delegates. ToCode pairs with PlotCategoryFromCode and ToSiteVisitPurpose, and EcoPlotRadius and
 * PlotMeasurementTypesFromPlotCategory use the same radii, 5.64, 10, 25 and null, to split the
 * ecology types.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Enum
{
	/// <summary>
	/// Holds only static extension methods and three constants and keeps no state, so its methods
	/// can be called in any order.
	/// </summary>
	public static class EnumExtension
	{
		/// <summary>
		/// Gives the radius for each ecology measurement type: HAM is 5.64, the ECO group is 10 and
		/// the RS group is 25. CWD, SURFS and SWD return null, meaning no radius. The tree types
		/// Aux*, TM, SLTT and STUMPT reach the default arm and throw.
		/// PlotMeasurementTypesFromPlotCategory maps ECO plus one of these radii back to the same
		/// groups, so a change here needs the matching change there.
		/// </summary>
		public static float? EcoPlotRadius(this PlotMeasurementType plotMeasurementType) => plotMeasurementType switch
		{
			PlotMeasurementType.HAM => 5.64F,
			PlotMeasurementType.ECO or PlotMeasurementType.SD or PlotMeasurementType.SFA or PlotMeasurementType.SHRUBT or PlotMeasurementType.TAS => 10.0F,
			PlotMeasurementType.RS or PlotMeasurementType.SH or PlotMeasurementType.SI or PlotMeasurementType.SS => 25.0F,
			PlotMeasurementType.CWD or PlotMeasurementType.SURFS or PlotMeasurementType.SWD => null,
			_ => throw new ArgumentOutOfRangeException(nameof(plotMeasurementType)),
		};

		/// <summary>
		/// Every ecology-type measurement collapses into PlotCategory.ECO. TM is the only type
		/// whose category depends on the site purpose: it gives GC when the purpose has a
		/// ground-call bit and TD otherwise, and a null purpose also gives TD. For example, TM with
		/// SitePurpose.XGO gives GC, and TM with SitePurpose.F gives TD. Unlisted members throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static PlotCategory GetPlotCategory(this PlotMeasurementType plotMeasurementType,
			SitePurpose? sitePurpose)
		{
			return plotMeasurementType switch
			{
				PlotMeasurementType.AuxE => PlotCategory.AuxE,
				PlotMeasurementType.AuxN => PlotCategory.AuxN,
				PlotMeasurementType.AuxS => PlotCategory.AuxS,
				PlotMeasurementType.AuxW => PlotCategory.AuxW,
				PlotMeasurementType.CWD => PlotCategory.ECO,
				PlotMeasurementType.ECO => PlotCategory.ECO,
				PlotMeasurementType.HAM => PlotCategory.ECO,
				PlotMeasurementType.RS => PlotCategory.ECO,
				PlotMeasurementType.SH => PlotCategory.ECO,
				PlotMeasurementType.SD => PlotCategory.ECO,
				PlotMeasurementType.SFA => PlotCategory.ECO,
				PlotMeasurementType.SHRUBT => PlotCategory.ECO,
				PlotMeasurementType.SI => PlotCategory.ECO,
				PlotMeasurementType.SS => PlotCategory.ECO,
				PlotMeasurementType.SURFS => PlotCategory.ECO,
				PlotMeasurementType.SWD => PlotCategory.ECO,
				PlotMeasurementType.TAS => PlotCategory.ECO,
				PlotMeasurementType.SLTT => PlotCategory.SM,
				PlotMeasurementType.STUMPT => PlotCategory.ST,
				PlotMeasurementType.TM => sitePurpose.HasValue && sitePurpose.IsGroundCall()
						? PlotCategory.GC
						: PlotCategory.TD,
				_ => throw new ArgumentOutOfRangeException(nameof(plotMeasurementType))
			};
		}

		/// <summary>
		/// Null means no site purpose, which counts as having no access notes. Every nullable
		/// overload below follows the same pattern: false on null, otherwise the non-nullable test.
		/// </summary>
		public static bool HasAccessNotes(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasAccessNotes();
		}

		/// <summary>
		/// HasHeader, HasHeaderItems, HasNavigation and HasPlotCluster test these same eighteen
		/// purposes, each with its own copy of the mask. D and the ground-call members are not in
		/// the mask, so either of them alone gives false.
		/// </summary>
		public static bool HasAccessNotes(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.W
			| SitePurpose.Z)) > 0;

		public static bool HasAuxiliaryPlots(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasAuxiliaryPlots();
		}

		/// <summary>
		/// This is the same set of ten purposes that HasNorthPlot, HasEastPlot, HasSouthPlot and
		/// HasWestPlot test, so any edit needs to be repeated in those five masks.
		/// </summary>
		public static bool HasAuxiliaryPlots(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		/// <summary>
		/// This mask matches the header mask plus D, so SitePurpose.D passes here but fails
		/// HasHeader. HasSiteTrees tests the identical nineteen purposes.
		/// </summary>
		public static bool HasCenterTreePlot(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.D
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasCenterTreePlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasCenterTreePlot();
		}

		/// <summary>
		/// Only B and F pass, and a combined value passes if it has either bit.
		/// </summary>
		public static bool HasCoarseWoodyDebris(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.B
			| SitePurpose.F)) > 0;

		public static bool HasCoarseWoodyDebris(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasCoarseWoodyDebris();
		}

		/// <summary>
		/// The four direction tests share one mask, so any purpose that passes one of them passes
		/// all four.
		/// </summary>
		public static bool HasEastPlot(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.O
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.Q
			| SitePurpose.W
			| SitePurpose.Z
			| SitePurpose.Z
			| SitePurpose.OTH)) > 0;

		public static bool HasEastPlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasEastPlot();
		}

		/// <summary>
		/// W passes here but not in HasSiteClassification, HasSiteFeatures or HasSoils, which test
		/// F in its place.
		/// </summary>
		public static bool HasEcology(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.E
			| SitePurpose.O
			| SitePurpose.N
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.W
			| SitePurpose.OTH
			| SitePurpose.Z
			)) > 0;

		public static bool HasEcology(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasEcology();
		}

		/// <summary>
		/// The mask is written out again rather than shared with HasAccessNotes, so editing one
		/// copy leaves the others unchanged.
		/// </summary>
		public static bool HasHeader(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasHeader(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasHeader();
		}

		/// <summary>
		/// This is a separate copy of the eighteen-purpose header mask.
		/// </summary>
		public static bool HasHeaderItems(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasHeaderItems(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasHeaderItems();
		}

		/// <summary>
		/// Only E and F pass. HasTreeShrubs tests the same two bits, while HasShrubs and
		/// HasTreeShrubHerbMoss add N.
		/// </summary>
		public static bool HasHerbMoss(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.E
			| SitePurpose.F)) > 0;

		public static bool HasHerbMoss(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasHerbMoss();
		}

		/// <summary>
		/// This is another copy of the eighteen-purpose header mask; D is excluded, unlike in
		/// HasCenterTreePlot.
		/// </summary>
		public static bool HasNavigation(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasNavigation(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasNavigation();
		}

		public static bool HasNorthPlot(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.O
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.Q
			| SitePurpose.W
			| SitePurpose.Z
			| SitePurpose.Z
			| SitePurpose.OTH)) > 0;

		public static bool HasNorthPlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasNorthPlot();
		}

		/// <summary>
		/// Returns false for every value, and the nullable overload returns false for null too, so
		/// no site purpose reports photos.
		/// </summary>
		public static bool HasPhotos(this SitePurpose sitePurpose) => false;

		public static bool HasPhotos(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasPhotos();
		}

		/// <summary>
		/// This is the same eighteen purposes as the header mask, listed in a different order.
		/// </summary>
		public static bool HasPlotCluster(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.W
			| SitePurpose.Y
			| SitePurpose.Z)) > 0;

		public static bool HasPlotCluster(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasPlotCluster();
		}

		/// <summary>
		/// M, PSP, V and D are left out of this mask. A PSP site therefore gives false even though
		/// it passes the header tests.
		/// </summary>
		public static bool HasRangeMeasurement(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.Y
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasRangeMeasurement(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasRangeMeasurement();
		}

		/// <summary>
		/// Only OTH and W pass. HasStumpPlot, HasSuccessionAdditional and
		/// HasSuccessionAdditionalNaturalDisturbance test the same two bits.
		/// </summary>
		public static bool HasRangeMicroPlots(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.OTH
			| SitePurpose.W)) > 0;

		public static bool HasRangeMicroPlots(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasRangeMicroPlots();
		}

		/// <summary>
		/// Adds N to the E and F pair used by HasHerbMoss.
		/// </summary>
		public static bool HasShrubs(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.E
			| SitePurpose.F
			| SitePurpose.N)) > 0;

		public static bool HasShrubs(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasShrubs();
		}

		/// <summary>
		/// HasSiteFeatures, HasSoils, HasSuccession, HasSuccessionItems and HasSurfaceSubstrates
		/// test these same eight purposes.
		/// </summary>
		public static bool HasSiteClassification(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.F
			| SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.OTH
			| SitePurpose.Z
			)) > 0;

		public static bool HasSiteClassification(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSiteClassification();
		}

		public static bool HasSiteFeatures(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.F
			| SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.OTH
			| SitePurpose.Z
			)) > 0;

		public static bool HasSiteFeatures(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSiteFeatures();
		}

		public static bool HasSiteTrees(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.D
			| SitePurpose.E
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.S
			| SitePurpose.T
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasSiteTrees(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSiteTrees();
		}

		/// <summary>
		/// Both conditions must hold. First, the site has a bit in the mask, which leaves out F and
		/// V. Second, the PSP sub-purpose is null or has a bit among FULL, INTEGRATED, S and SM,
		/// the set IsPspFull tests. The sub-purpose is checked for every site, not just PSP ones.
		/// For example, PSP with a null sub-purpose gives true, B with only LITE gives false, and F
		/// gives false whatever the sub-purpose.
		/// </summary>
		public static bool HasSmallTreePlot(this SitePurpose sitePurpose,
			PspSitePurpose? pspSitePurpose)
		{
			return (sitePurpose
				& (SitePurpose.A
				| SitePurpose.B
				| SitePurpose.C
				| SitePurpose.D
				| SitePurpose.E
				| SitePurpose.L
				| SitePurpose.M
				| SitePurpose.N
				| SitePurpose.O
				| SitePurpose.OTH
				| SitePurpose.PSP
				| SitePurpose.Q
				| SitePurpose.S
				| SitePurpose.T
				| SitePurpose.Y
				| SitePurpose.Z
				| SitePurpose.W)) > 0
			&& (pspSitePurpose == null
				|| (pspSitePurpose
					& (PspSitePurpose.FULL
					| PspSitePurpose.INTEGRATED
					| PspSitePurpose.S
					| PspSitePurpose.SM)) > 0);
		}

		public static bool HasSmallTreePlot(this SitePurpose? sitePurpose, PspSitePurpose? pspSitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSmallTreePlot(pspSitePurpose);
		}

		/// <summary>
		/// The body is identical to HasSmallTreePlot, so a change to one needs copying to the
		/// other.
		/// </summary>
		public static bool HasSmallTreesOrStumps(this SitePurpose sitePurpose, PspSitePurpose? pspSitePurpose)
		{
			return (sitePurpose
				& (SitePurpose.A
				| SitePurpose.B
				| SitePurpose.C
				| SitePurpose.D
				| SitePurpose.E
				| SitePurpose.L
				| SitePurpose.M
				| SitePurpose.N
				| SitePurpose.O
				| SitePurpose.OTH
				| SitePurpose.PSP
				| SitePurpose.Q
				| SitePurpose.S
				| SitePurpose.T
				| SitePurpose.Y
				| SitePurpose.Z
				| SitePurpose.W)) > 0
			&& (pspSitePurpose == null
				|| (pspSitePurpose
					& (PspSitePurpose.FULL
					| PspSitePurpose.INTEGRATED
					| PspSitePurpose.S
					| PspSitePurpose.SM)) > 0);
		}

		public static bool HasSmallTreesOrStumps(this SitePurpose? sitePurpose, PspSitePurpose? pspSitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSmallTreesOrStumps(pspSitePurpose);
		}

		public static bool HasSoils(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.F
			| SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.N
			| SitePurpose.E
			| SitePurpose.OTH
			| SitePurpose.Z)) > 0;

		public static bool HasSoils(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSoils();
		}

		public static bool HasSouthPlot(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.O
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.Q
			| SitePurpose.W
			| SitePurpose.Z
			| SitePurpose.Z
			| SitePurpose.OTH)) > 0;

		public static bool HasSouthPlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSouthPlot();
		}

		public static bool HasStumpPlot(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.OTH
			| SitePurpose.W)) > 0;

		public static bool HasStumpPlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasStumpPlot();
		}

		/// <summary>
		/// HasSuccessionItems and HasSurfaceSubstrates repeat exactly this mask.
		/// </summary>
		public static bool HasSuccession(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.N
			| SitePurpose.E
			| SitePurpose.Z
			| SitePurpose.OTH
			| SitePurpose.F)) > 0;

		public static bool HasSuccession(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSuccession();
		}

		public static bool HasSuccessionAdditional(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.OTH
			| SitePurpose.W)) > 0;

		public static bool HasSuccessionAdditional(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSuccessionAdditional();
		}

		public static bool HasSuccessionAdditionalNaturalDisturbance(
			this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.OTH
			| SitePurpose.W)) > 0;

		public static bool HasSuccessionAdditionalNaturalDisturbance(
			this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSuccessionAdditionalNaturalDisturbance();
		}

		public static bool HasSuccessionItems(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.N
			| SitePurpose.E
			| SitePurpose.Z
			| SitePurpose.OTH
			| SitePurpose.F)) > 0;

		public static bool HasSuccessionItems(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSuccessionItems();
		}

		public static bool HasSurfaceSubstrates(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasSurfaceSubstrates();
		}

		public static bool HasSurfaceSubstrates(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.N
			| SitePurpose.E
			| SitePurpose.Z
			| SitePurpose.F
			| SitePurpose.OTH)) > 0;

		/// <summary>
		/// This test uses exact equality for B, O and Q rather than a mask. Each of them alone
		/// gives false, but a combined value containing one of them equals none of them and gives
		/// true unless a ground-call bit is set. Any other single purpose, such as F or PSP, gives
		/// true.
		/// </summary>
		public static bool HasTaggingSector(this SitePurpose sitePurpose)
		{
			return !sitePurpose.IsGroundCall() && sitePurpose != SitePurpose.B && sitePurpose != SitePurpose.O
				&& sitePurpose != SitePurpose.Q;
		}

		public static bool HasTaggingSector(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTaggingSector();
		}

		/// <summary>
		/// Only an exact F, M or Q passes; there is no non-nullable overload.
		/// </summary>
		public static bool HasLogPercentSound(this SitePurpose? sitePurpose) =>
			sitePurpose != null && (sitePurpose == SitePurpose.F
				|| sitePurpose == SitePurpose.M
				|| sitePurpose == SitePurpose.Q);

		/// <summary>
		/// E, F, N, L, PSP, S and V are not in this mask, so none of them alone has transects.
		/// </summary>
		public static bool HasTransects(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.T
			| SitePurpose.A
			| SitePurpose.M
			| SitePurpose.D
			| SitePurpose.O
			| SitePurpose.Q
			| SitePurpose.OTH
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasTransects(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTransects();
		}

		/// <summary>
		/// This is a list of exclusions, so every purpose not named passes, including D, PSP and
		/// the V and E families. L, E, C, B, W and ground-call values fail, and L, E, C, B and W
		/// fail only as exact matches.
		/// </summary>
		public static bool HasTreeDetailDamageAndLoss(this SitePurpose sitePurpose)
		{
			return sitePurpose != SitePurpose.L && sitePurpose != SitePurpose.E
				&& sitePurpose != SitePurpose.C
				&& sitePurpose != SitePurpose.B
				&& sitePurpose != SitePurpose.W
				&& !sitePurpose.IsGroundCall();
		}

		public static bool HasTreeDetailDamageAndLoss(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTreeDetailDamageAndLoss();
		}

		/// <summary>
		/// Adds PSP, Y and A to the exclusions in HasTreeDetailDamageAndLoss, so those three have
		/// damage and loss but no grades.
		/// </summary>
		public static bool HasTreeDetailGrades(this SitePurpose sitePurpose)
		{
			return sitePurpose != SitePurpose.PSP && sitePurpose != SitePurpose.L
				&& sitePurpose != SitePurpose.E
				&& sitePurpose != SitePurpose.C
				&& sitePurpose != SitePurpose.B
				&& sitePurpose != SitePurpose.B
				&& sitePurpose != SitePurpose.W
				&& sitePurpose != SitePurpose.Y
				&& !sitePurpose.IsGroundCall()
				&& sitePurpose != SitePurpose.A;
		}

		public static bool HasTreeDetailGrades(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTreeDetailGrades();
		}

		public static bool HasTreeDetails(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.B
			| SitePurpose.C
			| SitePurpose.D
			| SitePurpose.E
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.N
			| SitePurpose.O
			| SitePurpose.OTH
			| SitePurpose.PSP
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.S
			| SitePurpose.V
			| SitePurpose.Y
			| SitePurpose.Z
			| SitePurpose.W)) > 0;

		public static bool HasTreeDetails(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTreeDetails();
		}

		public static bool HasTreeShrubHerbMoss(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.E
			| SitePurpose.F
			| SitePurpose.N)) > 0;

		public static bool HasTreeShrubHerbMoss(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTreeShrubHerbMoss();
		}

		public static bool HasTreeShrubs(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.E
			| SitePurpose.F)) > 0;

		public static bool HasTreeShrubs(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasTreeShrubs();
		}

		public static bool HasWalkthrough(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasWalkthrough();
		}

		/// <summary>
		/// This is the only test here on the VS, VSO and VSV bits. PlotCategories and
		/// PlotMeasurementTypes throw for those members.
		/// </summary>
		public static bool HasWalkthrough(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.VS
			| SitePurpose.VSO
			| SitePurpose.VSV)) > 0;

		public static bool HasWestPlot(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.B
			| SitePurpose.C
			| SitePurpose.O
			| SitePurpose.T
			| SitePurpose.E
			| SitePurpose.N
			| SitePurpose.Q
			| SitePurpose.W
			| SitePurpose.Z
			| SitePurpose.Z
			| SitePurpose.OTH)) > 0;

		public static bool HasWestPlot(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.HasWestPlot();
		}

		/// <summary>
		/// This is a flags test on PlotCategory, true if any of the four direction bits is set.
		/// </summary>
		public static bool IsAuxiliaryTreePlotCategory(this PlotCategory plotCategory) => (plotCategory & (PlotCategory.AuxN
			| PlotCategory.AuxE
			| PlotCategory.AuxS
			| PlotCategory.AuxW)) > 0;

		/// <summary>
		/// This is an exact switch, so only a single Aux member gives true. IsTreeMeasurement is
		/// the bitwise counterpart.
		/// </summary>
		public static bool IsAuxiliaryTreePlotMeasurement(this PlotMeasurementType plotMeasurementType) =>
			plotMeasurementType switch
			{
				PlotMeasurementType.AuxN => true,
				PlotMeasurementType.AuxS => true,
				PlotMeasurementType.AuxE => true,
				PlotMeasurementType.AuxW => true,
				_ => false,
			};

		/// <summary>
		/// This is an exact switch on six members, so a combined value gives false. There is no
		/// nullable overload.
		/// </summary>
		public static bool IsNsampleSource(this SitePurpose sitePurpose)
		{
			return sitePurpose switch
			{
				SitePurpose.B or SitePurpose.D or SitePurpose.O or SitePurpose.Q or SitePurpose.T or SitePurpose.Z => true,
				_ => false,
			};
		}


		public static bool IsCmi(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.A
			| SitePurpose.F
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.S
			| SitePurpose.V
			| SitePurpose.Y)) > 0;

		/// <summary>
		/// Repeats the IsCmi mask inline instead of delegating, so the two masks must be edited
		/// together.
		/// </summary>
		public static bool IsCmi(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && (sitePurpose.Value & (SitePurpose.A
				| SitePurpose.F
				| SitePurpose.L
				| SitePurpose.M
				| SitePurpose.S
				| SitePurpose.V
				| SitePurpose.Y)) > 0;
		}

		public static bool IsCmiLite(this SitePurpose? sitePurpose) =>
			sitePurpose != null && sitePurpose.Value.IsCmiLite();

		/// <summary>
		/// V is also in the IsCmi mask, so every CMI-lite purpose is CMI as well.
		/// </summary>
		public static bool IsCmiLite(this SitePurpose sitePurpose) => (sitePurpose & SitePurpose.V)
			> 0;

		/// <summary>
		/// These are flags tests on SiteVisitPurpose, so a combined visit purpose that includes
		/// Establishment passes.
		/// </summary>
		public static bool IsEstablishment(this SiteVisitPurpose siteVisitPurpose) =>
			(siteVisitPurpose & SiteVisitPurpose.Establishment) > 0;

		public static bool IsEstablishment(this SiteVisitPurpose? siteVisitPurpose) =>
			siteVisitPurpose != null && IsEstablishment(siteVisitPurpose.Value);

		/// <summary>
		/// IsNvaf tests the same two bits, so the two methods agree for every value.
		/// </summary>
		public static bool IsGroundCall(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.XGO
			| SitePurpose.XGV)) > 0;

		public static bool IsGroundCall(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.IsGroundCall();
		}

		public static bool IsMatch(this SiteVisitPurpose siteVisitPurpose) =>
			(siteVisitPurpose & SiteVisitPurpose.Match) > 0;

		public static bool IsMatch(this SiteVisitPurpose? siteVisitPurpose) =>
			siteVisitPurpose != null && IsMatch(siteVisitPurpose.Value);

		public static bool IsNfi(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.D
			| SitePurpose.Z)) > 0;

		/// <summary>
		/// Repeats the D and Z mask inline rather than calling the non-nullable overload.
		/// </summary>
		public static bool IsNfi(this SitePurpose? sitePurpose) =>
			sitePurpose != null && (sitePurpose.Value & (SitePurpose.D | SitePurpose.Z)) > 0;

		public static bool IsNvaf(this SitePurpose sitePurpose) => (sitePurpose
			& (SitePurpose.XGV
			| SitePurpose.XGO)) > 0;

		public static bool IsNvaf(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.IsNvaf();
		}

		/// <summary>
		/// Only an exact A, F, M or Y passes, and a combined value gives false.
		/// </summary>
		public static bool UsesPlantedTreeFlag(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && (sitePurpose == SitePurpose.A || sitePurpose == SitePurpose.F
				|| sitePurpose == SitePurpose.M
				|| sitePurpose == SitePurpose.Y);
		}

		public static bool IsPsp(this SitePurpose? sitePurpose) => sitePurpose != null
			&& sitePurpose.Value.IsPsp();

		/// <summary>
		/// True when the PSP bit is set, even inside a combined value, or when the value is exactly
		/// A.
		/// </summary>
		public static bool SitePurposeMayPageInEfr(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && (sitePurpose.Value.IsPsp() || sitePurpose == SitePurpose.A);
		}

		public static bool IsPsp(this SitePurpose sitePurpose) => (sitePurpose & SitePurpose.PSP)
			> 0;

		/// <summary>
		/// These are the same four sub-purposes HasSmallTreePlot accepts when a sub-purpose is
		/// given.
		/// </summary>
		public static bool IsPspFull(this PspSitePurpose pspSitePurpose) => (pspSitePurpose
			& (PspSitePurpose.FULL
			| PspSitePurpose.INTEGRATED
			| PspSitePurpose.S
			| PspSitePurpose.SM)) > 0;

		public static bool IsPspLite(this PspSitePurpose? pspSitePurpose) =>
			pspSitePurpose != null && IsPspLite(pspSitePurpose.Value);

		/// <summary>
		/// Tests only the LITE bit. PlotCategories and PlotMeasurementTypes use it to cut a PSP
		/// site down to the TD category and the TM type.
		/// </summary>
		public static bool IsPspLite(this PspSitePurpose pspSitePurpose) => (pspSitePurpose
			& PspSitePurpose.LITE)
			> 0;

		public static bool IsQualityAssurance(this SiteVisitPurpose siteVisitPurpose) =>
			(siteVisitPurpose & SiteVisitPurpose.QualityAssurance) > 0;

		public static bool IsQualityAssurance(this SiteVisitPurpose? siteVisitPurpose) =>
			siteVisitPurpose != null && IsQualityAssurance(siteVisitPurpose.Value);

		public static bool IsReconnaisance(this SiteVisitPurpose siteVisitPurpose) =>
			(siteVisitPurpose & SiteVisitPurpose.Reconnaisance) > 0;

		public static bool IsSilviculture(this SiteVisitPurpose siteVisitPurpose) =>
			(siteVisitPurpose & SiteVisitPurpose.Silviculture) > 0;

		/// <summary>
		/// True for Establishment or Remeasurement, or any combination containing either.
		/// </summary>
		public static bool IsStandard(this SiteVisitPurpose siteVisitPurpose) => (siteVisitPurpose
			& (SiteVisitPurpose.Establishment
			| SiteVisitPurpose.Remeasurement)) > 0;

		/// <summary>
		/// A bitwise test over the four Aux members and TM. For a single member it agrees with
		/// IsTreePlotMeasurement, which uses exact comparisons.
		/// </summary>
		public static bool IsTreeMeasurement(this PlotMeasurementType plotMeasurementType) =>
			(plotMeasurementType
				& (PlotMeasurementType.AuxN | PlotMeasurementType.AuxE | PlotMeasurementType.AuxS
					| PlotMeasurementType.AuxW
					| PlotMeasurementType.TM)) > 0;

		/// <summary>
		/// Exact, case-sensitive comparison, so "col" gives false, and null gives false.
		/// </summary>
		public static bool PlotCollectedTrees(this string collectionStatus) =>
			collectionStatus != null && (collectionStatus == "COL" || collectionStatus == "NIL");

		/// <summary>
		/// This is a substring test against "DHN". The single codes D, H or N pass, and so does a
		/// run such as "DH". An empty code is rejected by the IsNullOrEmpty guard first.
		/// </summary>
		public static bool IsEmptyTreeAnomalyCode(this string anomaly) =>
			!anomaly.IsNullOrEmpty() && "DHN".Contains(anomaly);

		/// <summary>
		/// Compares with enum member names from ToString, such as "AuxE" and "TD", not the codes
		/// ToCode produces. "AUX E" therefore gives false, as do the names of ECO, SM and ST.
		/// </summary>
		public static bool IsTreeMeasurementCategory(this string plotCategoryCode)
		{
			return plotCategoryCode == PlotCategory.AuxE.ToString()
				|| plotCategoryCode == PlotCategory.AuxN.ToString()
				|| plotCategoryCode == PlotCategory.AuxS.ToString()
				|| plotCategoryCode == PlotCategory.AuxW.ToString()
				|| plotCategoryCode == PlotCategory.TD.ToString()
				|| plotCategoryCode == PlotCategory.GC.ToString();
		}

		/// <summary>
		/// Covers the same categories as IsTreeMeasurementCategory, but as a flags test on the enum
		/// value.
		/// </summary>
		public static bool IsTreePlotCategory(this PlotCategory plotCategory) => (plotCategory & (PlotCategory.AuxN
			| PlotCategory.AuxE
			| PlotCategory.AuxS
			| PlotCategory.AuxW
			| PlotCategory.TD
			| PlotCategory.GC)) > 0;

		public static bool IsTreePlotMeasurement(this PlotMeasurementType plotMeasurementType) =>
			plotMeasurementType == PlotMeasurementType.TM || plotMeasurementType.IsAuxiliaryTreePlotMeasurement();

		/// <summary>
		/// A, F, L, M, S and Y are also CMI, and ToSitePurposeCategory tests CMI first. So among
		/// single purposes only O, Q and T end up in the Vri category.
		/// </summary>
		public static bool IsVri(this SitePurpose sitePurpose) => (sitePurpose & (SitePurpose.F
			| SitePurpose.Q
			| SitePurpose.T
			| SitePurpose.L
			| SitePurpose.M
			| SitePurpose.S
			| SitePurpose.A
			| SitePurpose.O
			| SitePurpose.Y)) > 0;

		public static bool IsVri(this SitePurpose? sitePurpose) =>
			sitePurpose != null && sitePurpose.Value.IsVri();

		/// <summary>
		/// An empty anomaly passes. Otherwise the code must be a substring of "FMPZ", so "F" or
		/// "MP" passes but "D" does not.
		/// </summary>
		public static bool AnomalyTreeCanBeLsc(this TreeDetailVm tdVm)
		{
			return tdVm.MeasurementAnomaly.IsNullOrEmpty() || "FMPZ".Contains(tdVm.MeasurementAnomaly);
		}

		/// <summary>
		/// Delegates to AnomalyTreeCanBeLsc, so a change to that rule changes this one too.
		/// </summary>
		public static bool AnomalyTreeCanTopHeight(this TreeDetailVm tdVm)
		{
			return tdVm.AnomalyTreeCanBeLsc();
		}

		/// <summary>
		/// Every tree on a TM plot is enhanced. A tree on any other plot type is enhanced only when
		/// its first damage agent is filled in.
		/// </summary>
		public static bool IsEnhancedTree(this TreeDetailVm tdVm)
		{
			return tdVm.PlotMeasurementType == PlotMeasurementType.TM
				|| !tdVm.DamageAgent0.IsNullOrEmpty();
		}

		/// <summary>
		/// True for a tree on a plot type other than TM that has a species and no first damage
		/// agent. Such a tree is never enhanced by IsEnhancedTree.
		/// </summary>
		public static bool IsUnenhancedAuxPlotTree(this TreeDetailVm tdVm)
		{
			return tdVm.PlotMeasurementType != PlotMeasurementType.TM && !tdVm.Species.IsNullOrEmpty()
				&& tdVm.DamageAgent0.IsNullOrEmpty();
		}

		public static bool IsYsm(this SitePurpose sitePurpose)
		{
			return (sitePurpose & (SitePurpose.M
				| SitePurpose.Q
				| SitePurpose.Y)) > 0;
		}

		public static bool IsYsm(this SitePurpose? sitePurpose)
		{
			return sitePurpose != null && sitePurpose.Value.IsYsm();
		}

		/// <summary>
		/// Q is the only member shared with IsYsm.
		/// </summary>
		public static bool IsEarlyYsm(this SitePurpose sitePurpose)
			=> (sitePurpose & (SitePurpose.EB
				| SitePurpose.EF
				| SitePurpose.EM
				| SitePurpose.Q
				| SitePurpose.EY)) > 0;

		public static bool IsEarlyYsm(this SitePurpose? sitePurpose)
			=> sitePurpose != null && sitePurpose.Value.IsEarlyYsm();

		/// <summary>
		/// An exact switch: only the ten listed purposes and F are handled, and every other value,
		/// including combined ones, throws. Each of the three merge types returns a fresh array.
		/// </summary>
		public static IEnumerable<PlotMeasurementType> MergePlotMeasurementTypes(
			this SitePurpose sitePurpose, MergeType mergeType)
		{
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
					return mergeType switch
					{
						MergeType.Trees => new[]
						{
							PlotMeasurementType.AuxE, PlotMeasurementType.AuxN, PlotMeasurementType.AuxS,
							PlotMeasurementType.AuxW, PlotMeasurementType.SLTT, PlotMeasurementType.STUMPT,
							PlotMeasurementType.TM
						},
						MergeType.Ecology => new[]
						{
							PlotMeasurementType.ECO, PlotMeasurementType.HAM, PlotMeasurementType.RS,
							PlotMeasurementType.SH, PlotMeasurementType.SD, PlotMeasurementType.SFA,
							PlotMeasurementType.SHRUBT, PlotMeasurementType.SI, PlotMeasurementType.SURFS,
							PlotMeasurementType.TAS
						},
						MergeType.CoarseWoodyDebris => new[]
							{ PlotMeasurementType.CWD, PlotMeasurementType.SWD },
						_ => throw new ArgumentOutOfRangeException(nameof(mergeType))
					};
				// F's lists match the group above except that its Trees list leaves out the four
				// auxiliary types.
				case SitePurpose.F:
					return mergeType switch
					{
						MergeType.Trees => new[]
						{
							PlotMeasurementType.SLTT, PlotMeasurementType.STUMPT, PlotMeasurementType.TM
						},
						MergeType.Ecology => new[]
						{
							PlotMeasurementType.ECO, PlotMeasurementType.HAM, PlotMeasurementType.RS,
							PlotMeasurementType.SH, PlotMeasurementType.SD, PlotMeasurementType.SFA,
							PlotMeasurementType.SHRUBT, PlotMeasurementType.SI, PlotMeasurementType.SURFS,
							PlotMeasurementType.TAS
						},
						MergeType.CoarseWoodyDebris => new[]
							{ PlotMeasurementType.CWD, PlotMeasurementType.SWD },
						_ => throw new ArgumentOutOfRangeException(nameof(mergeType))
					};
				default:
					throw new ArgumentOutOfRangeException(nameof(sitePurpose));
			}
		}

		/// <summary>
		/// Gives a display name per category; TD is shown as "IPC". Unlisted values throw without a
		/// parameter name.
		/// </summary>
		public static string Name(this PlotCategory plotCategory) => plotCategory switch
		{
			PlotCategory.AuxE => "East",
			PlotCategory.AuxN => "North",
			PlotCategory.AuxS => "South",
			PlotCategory.AuxW => "West",
			PlotCategory.ECO => "Ecology Plot",
			PlotCategory.SM => "Small Tree Dot Tally",
			PlotCategory.ST => "Stump Plot",
			PlotCategory.TD => "IPC",
			PlotCategory.GC => "Ground Call",
			_ => throw new ArgumentOutOfRangeException()
		};

		/// <summary>
		/// Only eight members get a name. Every other type falls through the switch and returns the
		/// initial string.Empty.
		/// </summary>
		public static string Name(this PlotMeasurementType plotMeasurementType)
		{
			var retval = string.Empty;

			switch (plotMeasurementType)
			{
				case PlotMeasurementType.AuxE:
					retval = "E";
					break;
				case PlotMeasurementType.AuxN:
					retval = "N";
					break;
				case PlotMeasurementType.AuxS:
					retval = "S";
					break;
				case PlotMeasurementType.AuxW:
					retval = "W";
					break;
				case PlotMeasurementType.ECO:
					retval = "Ecology";
					break;
				case PlotMeasurementType.HAM:
					retval = "Shrub, Herb and Moss";
					break;
				case PlotMeasurementType.RS:
					retval = "Range";
					break;
				case PlotMeasurementType.TM:
					retval = "IPC";
					break;
			}

			return retval;
		}

		/// <summary>
		/// Ranks the auxiliary plots N, E, S, W as 1 to 4, and every other type gets 0. An
		/// ascending sort therefore puts non-auxiliary types first.
		/// </summary>
		public static int Order(this PlotMeasurementType plotMeasurementType) => plotMeasurementType switch
		{
			PlotMeasurementType.AuxN => 1,
			PlotMeasurementType.AuxE => 2,
			PlotMeasurementType.AuxS => 3,
			PlotMeasurementType.AuxW => 4,
			PlotMeasurementType.AuxN | PlotMeasurementType.AuxE => 0,
			_ => 0
		};

		/// <summary>
		/// An exact switch, so a combined value reaches the default and throws. The first group has
		/// no stump category, the second adds ST, and F, L, the ground-call pair and the A, M, Y
		/// group get shorter lists.
		/// </summary>
		public static IEnumerable<PlotCategory> PlotCategories(this SitePurpose sitePurpose,
			PspSitePurpose? pspSitePurpose)
		{
			IEnumerable<PlotCategory> retval = null;

			switch (sitePurpose)
			{
				case SitePurpose.C:
				case SitePurpose.E:
				case SitePurpose.N:
				case SitePurpose.OTH:
				case SitePurpose.W:
					retval = new[]
					{
						PlotCategory.AuxE, PlotCategory.AuxN, PlotCategory.AuxS, PlotCategory.AuxW,
						PlotCategory.ECO, PlotCategory.SM, PlotCategory.TD
					};
					break;
				case SitePurpose.D:
				case SitePurpose.O:
				case SitePurpose.Q:
				case SitePurpose.T:
				case SitePurpose.Z:
				case SitePurpose.B:
					retval = new[]
					{
						PlotCategory.AuxE, PlotCategory.AuxN, PlotCategory.AuxS, PlotCategory.AuxW,
						PlotCategory.ECO, PlotCategory.SM, PlotCategory.ST, PlotCategory.TD
					};
					break;
				case SitePurpose.F:
					retval = new[] { PlotCategory.ECO, PlotCategory.SM, PlotCategory.ST, PlotCategory.TD };
					break;
				case SitePurpose.L:
					retval = new[] { PlotCategory.TD };
					break;
				case SitePurpose.XGV:
				case SitePurpose.XGO:
					retval = new[] { PlotCategory.GC };
					break;
				case SitePurpose.A:
				case SitePurpose.M:
				case SitePurpose.Y:
					retval = new[] { PlotCategory.SM, PlotCategory.ST, PlotCategory.TD };
					break;
				// A lite PSP site gets only the IPC tree plot; any other
				// sub-purpose, or none, also gets the small tree dot tally.
				case SitePurpose.PSP:
					retval = pspSitePurpose != null && pspSitePurpose.IsPspLite()
						? new[] { PlotCategory.TD }
						: new[] { PlotCategory.SM, PlotCategory.TD };
					break;
				case SitePurpose.V:
				case SitePurpose.EB:
				case SitePurpose.EF:
				case SitePurpose.EY:
				case SitePurpose.EM:
				case SitePurpose.VS:
				case SitePurpose.VSO:
				case SitePurpose.VSV:
				case SitePurpose.E3:
				case SitePurpose.E4:
				case SitePurpose.E5:
				case SitePurpose.E6:
				case SitePurpose.E7:
				case SitePurpose.E8:
				case SitePurpose.E9:
				default:
					// The explicitly listed V, E-family and walkthrough members share the default
					// and throw like any unlisted value. The message carries the value's text.
					throw new ArgumentOutOfRangeException(nameof(sitePurpose), sitePurpose.ToString());
			}

			return retval;
		}

		/// <summary>
		/// Parses the codes that ToCode(PlotCategory) produces. It also accepts "GCC" and "GCM" as
		/// ground call. Any other string, including null, throws ArgumentException.
		/// </summary>
		public static PlotCategory PlotCategoryFromCode(this string plotCategoryCode)
		{
			return plotCategoryCode switch
			{
				"AUX E" => PlotCategory.AuxE,
				"AUX N" => PlotCategory.AuxN,
				"AUX S" => PlotCategory.AuxS,
				"AUX W" => PlotCategory.AuxW,
				"IPC ECO" => PlotCategory.ECO,
				"IPC SM" => PlotCategory.SM,
				"IPC ST" => PlotCategory.ST,
				"IPC TD" => PlotCategory.TD,
				"GC" or "GCC" or "GCM" => PlotCategory.GC,
				_ => throw new ArgumentException("There is no plot category for the string " + plotCategoryCode)
			};
		}

		/// <summary>
		/// Code string to category to measurement types to member names, with the radius always
		/// applied. For example, "IPC ECO" with radius 25 gives "RS", "SH", "SI", "SS". The inner
		/// call runs when the query is built, so a bad code throws at this call rather than during
		/// enumeration.
		/// </summary>
		public static IEnumerable<string>
			PlotMeasurementTypeCodesFromPlotCategory(this string plotCategory, float? plotRadius,
				SitePurpose sitePurpose)
		{
			return from pmt in PlotMeasurementTypesFromPlotCategory(plotCategory, plotRadius, sitePurpose)
				select pmt.ToString();
		}

		/// <summary>
		/// A flat list per purpose, with exact matching. A lite PSP gives TM only, and the
		/// ground-call pair gives TM. D and the ten-purpose group share the full list. V, the E
		/// family and combined values throw.
		/// </summary>
		public static IEnumerable<PlotMeasurementType> PlotMeasurementTypes(this SitePurpose sitePurpose,
			PspSitePurpose? pspSitePurpose)
		{
			switch (sitePurpose)
			{
				case SitePurpose.F:
					return new[]
					{
						PlotMeasurementType.CWD, PlotMeasurementType.ECO, PlotMeasurementType.HAM,
						PlotMeasurementType.RS, PlotMeasurementType.SH, PlotMeasurementType.SD,
						PlotMeasurementType.SFA, PlotMeasurementType.SHRUBT, PlotMeasurementType.SI,
						PlotMeasurementType.SS, PlotMeasurementType.SLTT, PlotMeasurementType.SURFS,
						PlotMeasurementType.STUMPT, PlotMeasurementType.SWD, PlotMeasurementType.TAS,
						PlotMeasurementType.TM
					};
				case SitePurpose.L:
					return new[] { PlotMeasurementType.TM };
				case SitePurpose.M:
					return new[] { PlotMeasurementType.SLTT, PlotMeasurementType.STUMPT, PlotMeasurementType.TM };
				case SitePurpose.Y:
				case SitePurpose.S:
					return new[] { PlotMeasurementType.TM };
				case SitePurpose.PSP:
					return pspSitePurpose != null && pspSitePurpose.IsPspLite()
						? new[] { PlotMeasurementType.TM }
						: new[] { PlotMeasurementType.SLTT, PlotMeasurementType.TM };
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
						PlotMeasurementType.AuxE, PlotMeasurementType.AuxN, PlotMeasurementType.AuxS,
						PlotMeasurementType.AuxW, PlotMeasurementType.SLTT, PlotMeasurementType.STUMPT,
						PlotMeasurementType.CWD, PlotMeasurementType.ECO, PlotMeasurementType.HAM,
						PlotMeasurementType.RS, PlotMeasurementType.SH, PlotMeasurementType.SD,
						PlotMeasurementType.SFA, PlotMeasurementType.SHRUBT, PlotMeasurementType.SI,
						PlotMeasurementType.SLTT, PlotMeasurementType.SS, PlotMeasurementType.SURFS,
						PlotMeasurementType.SWD, PlotMeasurementType.TAS, PlotMeasurementType.TM
					};
				case SitePurpose.XGV:
				case SitePurpose.XGO:
					return new[] { PlotMeasurementType.TM };
				default:
					throw new ArgumentOutOfRangeException(nameof(sitePurpose));
			}
		}

		/// <summary>
		/// Ecology plots share one category, so the radius picks which measurement types belong to
		/// it. Example: a radius of 10 gives ECO, SD, SFA, SHRUBT and TAS; a radius of 5.64 gives HAM.
		/// The site purpose is accepted but not consulted.
		/// </summary>
		public static IEnumerable<PlotMeasurementType>
			PlotMeasurementTypesFromPlotCategory(this PlotCategory plotCategory, float? plotRadius,
				bool ignoreRadiusInSelection, SitePurpose sitePurpose)
		{
			IEnumerable<PlotMeasurementType> retval = null;

			switch (plotCategory)
			{
				// Every tree category, auxiliary ones included, gives TM here.
				// TreePlotMeasurementType instead maps each auxiliary category to its own Aux
				// type.
				case PlotCategory.AuxE:
				case PlotCategory.AuxN:
				case PlotCategory.AuxS:
				case PlotCategory.AuxW:
				case PlotCategory.TD:
					retval = new[] { PlotMeasurementType.TM };
					break;
				case PlotCategory.ECO:
					// With the radius ignored, all thirteen ecology types come back together.
					if (ignoreRadiusInSelection)
					{
						retval = new[]
						{
							PlotMeasurementType.CWD, PlotMeasurementType.ECO, PlotMeasurementType.HAM,
							PlotMeasurementType.RS, PlotMeasurementType.SD, PlotMeasurementType.SFA,
							PlotMeasurementType.SHRUBT, PlotMeasurementType.SH, PlotMeasurementType.SI,
							PlotMeasurementType.SS, PlotMeasurementType.SURFS, PlotMeasurementType.SWD,
							PlotMeasurementType.TAS
						};
					}
					else if (plotRadius == null)
					{
						// A null radius gives the three types for which EcoPlotRadius returns
						// null.
						retval = new[]
						{
							PlotMeasurementType.CWD, PlotMeasurementType.SURFS, PlotMeasurementType.SWD
						};
					}
					else if (plotRadius.FloatingPointEqual(5.64F))
					{
						retval = new[] { PlotMeasurementType.HAM };
					}
					else if (plotRadius.FloatingPointEqual(10F))
					{
						retval = new[]
						{
							PlotMeasurementType.ECO, PlotMeasurementType.SD, PlotMeasurementType.SFA,
							PlotMeasurementType.SHRUBT, PlotMeasurementType.TAS
						};
					}
					else if (plotRadius.FloatingPointEqual(25F))
					{
						retval = new[]
						{
							PlotMeasurementType.RS, PlotMeasurementType.SH, PlotMeasurementType.SI,
							PlotMeasurementType.SS
						};
					}
					else
					{
						// Any other radius, for example 7.5, has no group and throws.
						throw new ArgumentException(
							$@"There are no plot measurement types for an IPC Eco plot with a size of {
									plotRadius}.");
					}

					break;
				case PlotCategory.SM:
					retval = new[] { PlotMeasurementType.SLTT };
					break;
				case PlotCategory.ST:
					retval = new[] { PlotMeasurementType.STUMPT };
					break;
				case PlotCategory.GC:
					retval = new[] { PlotMeasurementType.TM };
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(plotCategory));
			}

			return retval;
		}

		/// <summary>
		/// Parses the code with PlotCategoryFromCode, so an unknown code throws ArgumentException
		/// before any radius check. The radius is never ignored here.
		/// </summary>
		public static IEnumerable<PlotMeasurementType> PlotMeasurementTypesFromPlotCategory(
			this string plotCategoryCode, float? plotRadius, SitePurpose sitePurpose)
		{
			return PlotMeasurementTypesFromPlotCategory(PlotCategoryFromCode(plotCategoryCode), plotRadius, false,
				sitePurpose);
		}

		/// <summary>
		/// Upper-cases the category name, for example Cmi gives "CMI". When no category matches, as
		/// for B, the empty nullable's ToString gives an empty string.
		/// </summary>
		public static string SitePurposeCategoryName(this SitePurpose sitePurpose) =>
			sitePurpose.ToSitePurposeCategory().ToString()!.ToUpper();

		/// <summary>
		/// Exact, case-sensitive match on "QA", so "qa" gives false.
		/// </summary>
		public static bool IsQa(this string purpose)
		{
			return purpose != null && purpose.Equals(VISIT_PURPOSE_CODE_QA);
		}

		/// <summary>
		/// Changes only the remeasurement code: Remeasurement gives "REM", which becomes "RE-MEAS".
		/// None of the other codes contains "REM", so they pass through unchanged.
		/// </summary>
		public static string ToHostCode(this SiteVisitPurpose purpose)
		{
			return purpose.ToCode().Replace(VISIT_PURPOSE_CODE_REMEASURE, "RE-MEAS");
		}

		/// <summary>
		/// These constants serve as both output codes in ToCode and constant patterns in
		/// ToSiteVisitPurpose. Changing REM also changes the text ToHostCode replaces.
		/// </summary>
		public const string VISIT_PURPOSE_CODE_REMEASURE = "REM";

		public const string VISIT_PURPOSE_CODE_QA = "QA";
		public const string VISIT_PURPOSE_CODE_ESTABLISH = "EST";

		/// <summary>
		/// An exact switch, so a combined visit purpose throws.
		/// </summary>
		public static string ToCode(this SiteVisitPurpose purpose) => purpose switch
		{
			SiteVisitPurpose.Establishment => VISIT_PURPOSE_CODE_ESTABLISH,
			SiteVisitPurpose.Match => "MATCH",
			SiteVisitPurpose.QualityAssurance => VISIT_PURPOSE_CODE_QA,
			SiteVisitPurpose.Remeasurement => VISIT_PURPOSE_CODE_REMEASURE,
			SiteVisitPurpose.Reconnaisance => "RECON",
			SiteVisitPurpose.Silviculture => "SILV",
			_ => throw new ArgumentOutOfRangeException(nameof(purpose))
		};

		/// <summary>
		/// The inverse of PlotCategoryFromCode and ToEnum, so every code here parses back to the
		/// same category.
		/// </summary>
		public static string ToCode(this PlotCategory plotCategory) => plotCategory switch
		{
			PlotCategory.AuxE => "AUX E",
			PlotCategory.AuxN => "AUX N",
			PlotCategory.AuxS => "AUX S",
			PlotCategory.AuxW => "AUX W",
			PlotCategory.ECO => "IPC ECO",
			PlotCategory.SM => "IPC SM",
			PlotCategory.ST => "IPC ST",
			PlotCategory.TD => "IPC TD",
			PlotCategory.GC => "GC",
			_ => throw new NotImplementedException()
		};

		/// <summary>
		/// The same table as PlotCategoryFromCode, but it accepts only "GC" for ground call and
		/// throws NotImplementedException otherwise. "GCC" therefore fails here but parses there.
		/// </summary>
		public static PlotCategory ToEnum(this string plotCategoryCode)
		{
			return plotCategoryCode switch
			{
				"AUX E" => PlotCategory.AuxE,
				"AUX N" => PlotCategory.AuxN,
				"AUX S" => PlotCategory.AuxS,
				"AUX W" => PlotCategory.AuxW,
				"IPC ECO" => PlotCategory.ECO,
				"IPC SM" => PlotCategory.SM,
				"IPC ST" => PlotCategory.ST,
				"IPC TD" => PlotCategory.TD,
				"GC" => PlotCategory.GC,
				_ => throw new NotImplementedException()
			};
		}

		/// <summary>
		/// The tests run in order and the first match wins, so the order decides overlaps. A is
		/// both CMI and VRI and comes out Cmi, while O reaches Vri. Purposes that match none of the
		/// tests, such as B, C or E, return null.
		/// </summary>
		public static SitePurposeCategory? ToSitePurposeCategory(this SitePurpose sitePurpose)
		{
			SitePurposeCategory? retval = null;

			if (sitePurpose.IsCmi())
			{
				retval = SitePurposeCategory.Cmi;
			}
			else if (sitePurpose.IsNfi())
			{
				retval = SitePurposeCategory.Nfi;
			}
			else if (sitePurpose.IsPsp())
			{
				retval = SitePurposeCategory.Psp;
			}
			else if (sitePurpose.IsVri())
			{
				retval = SitePurposeCategory.Vri;
			}
			else if (sitePurpose.IsGroundCall())
			{
				retval = SitePurposeCategory.GroundCall;
			}
			else if (sitePurpose.IsEarlyYsm())
			{
				retval = SitePurposeCategory.Early;
			}
			else if (sitePurpose.IsNvaf())
			{
				retval = SitePurposeCategory.Nvaf;
			}

			return retval;
		}

		/// <summary>
		/// Accepts both "REM" and the host form "RE-MEAS", so ToHostCode output parses back. The
		/// match is exact and case-sensitive, and null or unknown codes throw.
		/// </summary>
		public static SiteVisitPurpose ToSiteVisitPurpose(this string code)
		{
			return code switch
			{
				VISIT_PURPOSE_CODE_ESTABLISH => SiteVisitPurpose.Establishment,
				"MATCH" => SiteVisitPurpose.Match,
				VISIT_PURPOSE_CODE_QA => SiteVisitPurpose.QualityAssurance,
				VISIT_PURPOSE_CODE_REMEASURE or "RE-MEAS" => SiteVisitPurpose.Remeasurement,
				"RECON" => SiteVisitPurpose.Reconnaisance,
				"SILV" => SiteVisitPurpose.Silviculture,
				_ => throw new ArgumentOutOfRangeException(nameof(code))
			};
		}

		/// <summary>
		/// Auxiliary and TM types both become "TM", and every other type uses its member name. For
		/// example, AuxE gives "TM" and ECO gives "ECO".
		/// </summary>
		public static string ToHostCode(this PlotMeasurementType plotType)
		{
			return plotType.IsTreePlotMeasurement() ? "TM" : plotType.ToString();
		}

		/// <summary>
		/// Non-tree categories return null. TD and GC both map to TM, and each auxiliary category
		/// maps to the matching Aux type.
		/// </summary>
		public static PlotMeasurementType? TreePlotMeasurementType(this PlotCategory plotCategory)
		{
			PlotMeasurementType? retval = null;

			if (plotCategory.IsTreePlotCategory())
			{
				switch (plotCategory)
				{
					case PlotCategory.AuxE:
						retval = PlotMeasurementType.AuxE;
						break;
					case PlotCategory.AuxN:
						retval = PlotMeasurementType.AuxN;
						break;
					case PlotCategory.AuxS:
						retval = PlotMeasurementType.AuxS;
						break;
					case PlotCategory.AuxW:
						retval = PlotMeasurementType.AuxW;
						break;
					case PlotCategory.TD:
					case PlotCategory.GC:
						retval = PlotMeasurementType.TM;
						break;
				}
			}

			return retval;
		}
	}
}
