/*
 * Maps one tree-measurement row into a flat set of properties. The base mappings consume Id and
 * comments first, then Map reads 60 more columns in a fixed order, so the query's select list must
 * match this sequence position by position. Most columns pass through DbNullable and accept
 * DBNull. The Guid keys, the SpeciesWasChanged and IsResidual flags, and PlotMeasurementType are
 * cast directly and must be present. Several fields whose names read like yes/no flags, such as
 * IsBrokenTop and IsPlanted, are typed as string, so they hold whatever text the column returns.
 */
using System;

using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    public class TreeDetailQm : CommentedQueryModel
    {
        public int? AgeCoreMissedYears { get; set; }

        public int? AgeCoreMissedYearsLab { get; set; }

        public int? AgeCorrection { get; set; }

        public string AgeMeasure { get; set; }

        public float? AgeMeasurementHeight { get; set; }

        public int? Azimuth { get; set; }

        public string BarkRetention { get; set; }

        public int? BoringAge { get; set; }

        public string CrownClass { get; set; }

        public string CrownCondition { get; set; }

        public float? Diameter { get; set; }

        public float? DiameterAtBoringHeight { get; set; }

        public string DiameterSource { get; set; }

        public float? Distance { get; set; }

        public string DistanceTarget { get; set; }

        public string HeightSource { get; set; }

        public int? HeightToLiveCrown { get; set; }

        public string IsBrokenTop { get; set; }

        public bool? IsExtraTree { get; set; }

        public bool? IsLeadingSpeciesTree { get; set; }

        public bool? IsOtherTree { get; set; }

        public bool? IsOutOfPlot { get; set; }

        public string IsPlanted { get; set; }

        public bool IsResidual { get; set; }

        public bool? IsSecondSpeciesTree { get; set; }

        public string IsSuitableForAge { get; set; }

        public string IsSuitableForHeight { get; set; }

        public string IsSuitableForSiteIndex { get; set; }

        public bool? IsTopHeightTree { get; set; }

        public bool? IsVeteran { get; set; }

        public string Layer { get; set; }

        public string MeasurementAnomaly { get; set; }

        public int? MicroscopeAge { get; set; }

        public int? NearTreeNumber { get; set; }

        public int? Number { get; set; }

        public Guid PlotId { get; set; }

        public Guid PlotMeasurementId { get; set; }

        public int PlotMeasurementType { get; set; }

        public float? ProratedLength { get; set; }

        public int? ProratedRingCount { get; set; }

        public int? RemainingBarkPercent { get; set; }

        public int? SiteSectorNumber { get; set; }

        public Guid SiteVisitId { get; set; }

        public float? SlopeDistance { get; set; }

        public int? Slope { get; set; }

        public string Species { get; set; }

        public bool SpeciesWasChanged { get; set; }

        public int? TaggingSectorNumber { get; set; }

        public int? TotalAge { get; set; }

        public float? TotalHeight { get; set; }

        public string TreeClass { get; set; }

        public Guid? TreeDetailId { get; set; }

        public string TreeExtant { get; set; }

        public Guid TreeId { get; set; }

        public Guid TreeMeasurementId { get; set; }

        public string TreeStance { get; set; }

        public Guid? VriTreeMeasurementId { get; set; }

        public string WalkthroughTree { get; set; }

        public bool? WasAged { get; set; }

        public string WoodCondition { get; set; }

        public override int Map(object[] results)
        {
            // The base mapping consumes Id at position 0 and comments at position 1, so index is 2
            // here and Number is read from the third column.
            var index = base.Map(results);

            Number = (int?) results[index++].DbNullable();
            Species = (string) results[index++].DbNullable();
            // Cast without DbNullable: a DBNull here fails the unboxing to bool, so the query must
            // supply a non-null value.
            SpeciesWasChanged = (bool) results[index++];
            // TreeId and SiteVisitId, two lines below, are required keys unboxed directly to Guid,
            // so neither column may be DBNull.
            TreeId = (Guid) results[index++];
            SiteSectorNumber = (int?) results[index++].DbNullable();
            SiteVisitId = (Guid) results[index++];
            TaggingSectorNumber = (int?) results[index++].DbNullable();
            CrownClass = (string) results[index++].DbNullable();
            Diameter = (float?) results[index++].DbNullable();
            BarkRetention = (string) results[index++].DbNullable();
            CrownCondition = (string) results[index++].DbNullable();
            WoodCondition = (string) results[index++].DbNullable();
            DiameterSource = (string) results[index++].DbNullable();
            HeightSource = (string) results[index++].DbNullable();
            HeightToLiveCrown = (int?) results[index++].DbNullable();
            IsBrokenTop = (string) results[index++].DbNullable();
            // A required flag at position 18, cast straight to bool like SpeciesWasChanged.
            IsResidual = (bool) results[index++];
            Layer = (string) results[index++].DbNullable();
            RemainingBarkPercent = (int?) results[index++].DbNullable();
            TotalHeight = (float?) results[index++].DbNullable();
            TreeExtant = (string) results[index++].DbNullable();
            TreeStance = (string) results[index++].DbNullable();
            Azimuth = (int?) results[index++].DbNullable();
            Distance = (float?) results[index++].DbNullable();
            DistanceTarget = (string) results[index++].DbNullable();
            // Position 27 is the required plot measurement key, the first of the four key columns
            // grouped here.
            PlotMeasurementId = (Guid) results[index++];
            // Position 28 may be DBNull, which leaves VriTreeMeasurementId null, while the tree
            // measurement and plot keys at positions 29 and 30 must be present.
            VriTreeMeasurementId = (Guid?) results[index++].DbNullable();
            TreeMeasurementId = (Guid) results[index++];
            PlotId = (Guid) results[index++];
            // Position 31: a DBNull here leaves TreeDetailId null instead of failing, unlike the
            // keys just above.
            TreeDetailId = (Guid?) results[index++].DbNullable();
            // From here through position 52, every column goes through DbNullable and may be
            // DBNull.
            IsOutOfPlot = (bool?) results[index++].DbNullable();
            AgeCorrection = (int?) results[index++].DbNullable();
            AgeCoreMissedYears = (int?) results[index++].DbNullable();
            AgeCoreMissedYearsLab = (int?) results[index++].DbNullable();
            BoringAge = (int?) results[index++].DbNullable();
            IsTopHeightTree = (bool?) results[index++].DbNullable();
            IsVeteran = (bool?) results[index++].DbNullable();
            IsLeadingSpeciesTree = (bool?) results[index++].DbNullable();
            IsSecondSpeciesTree = (bool?) results[index++].DbNullable();
            IsOtherTree = (bool?) results[index++].DbNullable();
            IsExtraTree = (bool?) results[index++].DbNullable();
            MicroscopeAge = (int?) results[index++].DbNullable();
            NearTreeNumber = (int?) results[index++].DbNullable();
            ProratedRingCount = (int?) results[index++].DbNullable();
            DiameterAtBoringHeight = (float?) results[index++].DbNullable();
            ProratedLength = (float?) results[index++].DbNullable();
            AgeMeasure = (string) results[index++].DbNullable();
            AgeMeasurementHeight = (float?) results[index++].DbNullable();
            IsSuitableForAge = (string) results[index++].DbNullable();
            IsSuitableForHeight = (string) results[index++].DbNullable();
            IsSuitableForSiteIndex = (string) results[index++].DbNullable();
            // Position 53 is unboxed directly to int, so a DBNull or a value boxed as another
            // numeric type, such as a long, fails the cast.
            PlotMeasurementType = (int) results[index++];
            // The remaining columns, positions 54 to 61, all go through DbNullable and may be
            // DBNull.
            TotalAge = (int?) results[index++].DbNullable();
            MeasurementAnomaly = (string) results[index++].DbNullable();
            TreeClass = (string) results[index++].DbNullable();
            Slope = (int?) results[index++].DbNullable();
            SlopeDistance = (float?) results[index++].DbNullable();
            WalkthroughTree = (string) results[index++].DbNullable();
            WasAged = (bool?) results[index++].DbNullable();
            IsPlanted = (string) results[index++].DbNullable();

            // Returns 62: Id, comments and the 60 columns read above. A derived model would
            // continue reading from this position.
            return index;
        }
    }
}
