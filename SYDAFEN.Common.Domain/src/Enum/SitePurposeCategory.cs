/*
 * Names sets of SitePurpose bits. Each member is an int mask built by OR-ing SitePurpose values or
 * other members of this enum, and members may refer to ones declared later. Because the bits are
 * exactly the SitePurpose bits, a SitePurpose cast to int can be AND-ed with any member to see
 * whether it falls in that set. Many members end up with equal values, either as direct aliases or
 * because they list the same bits. Changing a base member such as AuxiliaryTreePlots, HerbMoss or
 * SmallTreeOrStumps therefore changes every member built on it.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum SitePurposeCategory
    {
        /// <summary>
        /// Lists purposes one by one, then adds Ecology (E, F, O, Z) and Psp. G, I, P, R and S are
        /// not included, so a purpose holding only those bits shares nothing with All.
        /// </summary>
        All = (int)(SitePurpose.A | SitePurpose.B | SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F | SitePurpose.L | SitePurpose.M | SitePurpose.N | SitePurpose.NB | SitePurpose.ND | SitePurpose.NV | SitePurpose.O | SitePurpose.OTH | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.XGO | SitePurpose.XGV | SitePurpose.Y | SitePurpose.Z) | Ecology | Psp,
        /// <summary>
        /// AccessNotes, HeaderItems, PlotCluster, Photos and VriHeader all equal All. Converting
        /// such a value to a name cannot tell which of them was meant.
        /// </summary>
        AccessNotes = All,

        /// <summary>
        /// Aux plots should see all the non-QA and non-focused site purposes.
        /// And nothing from My, focused or other cmi-only.
        /// </summary>
        /// <seealso cref="AuxiliaryTreePlots" />
        AuxiliaryTreePlots = (int)(SitePurpose.B | SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Z),
        /// <summary>
        /// Joins B, O and Q with SiteTree, which is SmallTreeOrStumps plus L. O and Q arrive
        /// through both parts.
        /// </summary>
        CenterTreePlot = VriTreeSample | SiteTree,
        Cmi = CmiLite | CmiFull | Early | Ysm,
        CmiFull = (int)SitePurpose.M,
        CmiLite = (int)SitePurpose.L,
        CmiNfiNvafVriPsp = Nfi | Nvaf | Vri | Psp | Cmi,
        CoarseWoodyDebris = (int)(SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F | SitePurpose.O),
        /// <summary>
        /// The four sets it joins each hold exactly E, F, O and Z, so Ecology has those same four
        /// bits.
        /// </summary>
        Ecology = SiteClassification | SoilDescription | SiteFeatures | SurfaceSubstrate,

        /// <summary>
        /// Ensures only non-TreePlot (auxilary) plots see East.
        /// And no QA or cmi-only.
        /// </summary>
        /// <seealso cref="AuxiliaryTreePlots" />
        EastTreePlot = AuxiliaryTreePlots,
        Early = (int)SitePurpose.A,
        GroundCall = GroundCallXgo | GroundCallXgv,
        GroundCallXgo = (int)SitePurpose.XGO,
        GroundCallXgv = (int)SitePurpose.XGV,
        HeaderItems = All,
        HerbMoss = (int)(SitePurpose.E | SitePurpose.F | SitePurpose.O),
        My = (int)(SitePurpose.M | SitePurpose.Y),
        Navigation = CmiNfiNvafVriPsp,
        NeedsDamageAgent = NeedsLoss,
        NeedsDamageLossLogsVri = (int)(SitePurpose.D | SitePurpose.N | SitePurpose.O | SitePurpose.Q | SitePurpose.T | SitePurpose.Z),
        NeedsEditedlantedFlag = Early,
        NeedsLogAssessment = (int)(SitePurpose.D | SitePurpose.F | SitePurpose.M | SitePurpose.N | SitePurpose.O | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Z),
        /// <summary>
        /// Is SmallTreeOrStumps plus N, and NeedsDamageAgent is an alias of it, so the two always
        /// move together.
        /// </summary>
        NeedsLoss = SmallTree | (int)SitePurpose.N,
        NeedsLossFromTo = (int)(SitePurpose.F | SitePurpose.M | SitePurpose.O | SitePurpose.Q | SitePurpose.Y),
        /// <summary>
        /// Holds M, F and Y, which are the same bits as Walkthrough.
        /// </summary>
        NeedsReadonlyPlantedFlag = CmiFull | Nfi | Ysm,

        /// <summary>
        /// Only non-aux, non-QA plots can see north.
        /// </summary>
        /// <seealso cref="AuxiliaryTreePlots" />
        NorthTreePlot = AuxiliaryTreePlots,
        Nfi = (int)SitePurpose.F,
        Nvaf = (int)(SitePurpose.NB | SitePurpose.ND | SitePurpose.NV),
        PlotCluster = All,
        Psp = (int)SitePurpose.PSP,
        Photos = All,
        RangeMeasurement = (int)(SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.F | SitePurpose.N | SitePurpose.O | SitePurpose.OTH | SitePurpose.T | SitePurpose.W | SitePurpose.Z),
        RangeMicroPlots = (int)SitePurpose.F,
        Shrubs = HerbMoss | (int)SitePurpose.R,
        SimpleOrPspSample = SimpleSample | Psp,
        SimpleSample = (int)(SitePurpose.B | SitePurpose.L),
        SiteClassification = (int)(SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z),
        SiteFeatures = (int)(SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z),
        SiteTree = SmallTree | (int)SitePurpose.L,
        /// <summary>
        /// Is an alias, so a SmallTree value and a SmallTreeOrStumps value are identical.
        /// </summary>
        SmallTree = SmallTreeOrStumps,
        SmallTreeOrStumps = (int)(SitePurpose.A | SitePurpose.D | SitePurpose.F | SitePurpose.M | SitePurpose.O | SitePurpose.PSP | SitePurpose.Q | SitePurpose.T | SitePurpose.Y | SitePurpose.Z),
        SoilDescription = (int)(SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z),
        Succession = HerbMoss | (int)SitePurpose.T,
        SuccessionItems = Succession,

        /// <summary>
        /// Only non-aux, non-QA plots can see south.
        /// </summary>
        /// <seealso cref="AuxiliaryTreePlots" />
        SouthTreePlot = AuxiliaryTreePlots,
        SurfaceSubstrate = (int)(SitePurpose.E | SitePurpose.F | SitePurpose.O | SitePurpose.Z),
        Transects = HerbMoss | (int)(SitePurpose.C | SitePurpose.R),
        /// <summary>
        /// For example, T is in AuxiliaryTreePlots and, through SiteTree, in CenterTreePlot, and
        /// XGO comes in through GroundCall, so both share a bit with TreeDetails. R appears in none
        /// of the three parts, so it does not match.
        /// </summary>
        TreeDetails = AuxiliaryTreePlots | CenterTreePlot | GroundCall,
        TreeShrub = HerbMoss,
        /// <summary>
        /// TreeShrub is already HerbMoss, so this comes to E, F, O and R, the same bits as Shrubs.
        /// </summary>
        TreeShrubHerbMoss = TreeShrub | HerbMoss | (int)SitePurpose.R,
        VriHeader = All,
        VriTreeSample = (int)(SitePurpose.B | SitePurpose.O | SitePurpose.Q),
        /// <summary>
        /// Is VriNoB plus B, so VriNoB is exactly this set without B.
        /// </summary>
        Vri = VriNoB | (int)SitePurpose.B,
        VriNoB = (int)(SitePurpose.C | SitePurpose.D | SitePurpose.E | SitePurpose.N | SitePurpose.O | SitePurpose.OTH | SitePurpose.Q | SitePurpose.T | SitePurpose.W | SitePurpose.Z),
        Walkthrough = CmiFull | Nfi | Ysm,

        /// <summary>
        /// Only non-aux, non-QA plots can see west.
        /// </summary>
        /// <seealso cref="AuxiliaryTreePlots" />
        WestTreePlot = AuxiliaryTreePlots,
        Ysm = (int)SitePurpose.Y
    }
}
