/*
 * Converts tree measurements between the domain TreeMeasurement and the data-transfer
 * TreeMeasurement in both directions, registering each direction with the mapper through Mappings.
 * Scalar fields are copied one by one, with code fields normalised on the way and numeric fields
 * passed through DoubleDecimal. The damage and loss-indicator collections are handed back to
 * Mapper and then stamped with the parent's measurement id. The nested VRI tree measurement is
 * mapped onto, or out of, the same domain object. Damage-mapping failures are recorded on Mapper,
 * logged and rethrown.
 */
namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Logging;
    using System;
    using System.Collections.Generic;

    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Strings;
    using SYDAFEN.Common.Utility.Tracking;
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class TreeMeasurementMapping : ObjectMapping
    {
        /// <summary>
        /// Builds a new dictionary on every read, keyed with MapKeyComparer, pairing each
        /// source/target type pair with the converter for that direction; both converters cast
        /// their untyped arguments, so a mismatched pair throws InvalidCastException.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(TreeMeasurement), typeof(DataTransfer.Object.TreeMeasurement)), DomainToDataTransfer },
                    { new MapKey(typeof(DataTransfer.Object.TreeMeasurement), typeof(TreeMeasurement)), DataTransferToDomain },
                };
            }
        }

        /// <summary>
        /// Fills an existing domain object in place; d.Id is set first because the child
        /// collections below copy it into their back-references.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            DataTransfer.Object.TreeMeasurement dt = (DataTransfer.Object.TreeMeasurement)dataTransfer;
            TreeMeasurement d = (TreeMeasurement)domain;

            d.Id = dt.TreeMeasurementGuid;
            d.AgeCoreMissedYears = dt.AgeCoreMissedYears;
            d.AgeCoreMissedYearsLab = dt.AgeCoreMissedYearsLab;
            d.AgeCorrection = dt.AgeCorrection;
            d.AgeMeasurementHeight = dt.AgeMeasmtHeight.DoubleDecimal();
            d.AgeMeasure = dt.AgeMeasureCode;
            d.BoringAge = dt.BoringAge;
            d.IsBrokenTop = dt.BrokenTopInd.ToYorN();
            d.Comments = dt.CommentText;
            // A tree whose extant code is "D" gets DOES_NOT_APPLY whatever crown class was sent;
            // otherwise an empty code becomes null. Example: extant "D" with crown "C" gives
            // DOES_NOT_APPLY, which DomainToDataTransfer turns back into null.
            d.CrownClass = dt.TreeExtantCode == "D" ? StringConstants.DOES_NOT_APPLY : dt.CrownClassCode == string.Empty ? null : dt.CrownClassCode;
            d.Diameter = dt.Diameter.DoubleDecimal();
            d.DiameterAtBoringHeight = dt.DiameterAtBoringHeight.DoubleDecimal();
            d.DiameterMeasurementHeight = dt.DiameterMeasmtHeight.DoubleDecimal();
            d.IsRepresentativeAge = dt.AgeRepresentativeInd;
            d.IsRepresentativeDiameter = dt.DiameterRepresentativeInd;
            d.DiameterSource = dt.DiameterSourceCode;
            d.IsExtraTree = dt.ExtraTreeInd;
            d.IsFallingHazard = dt.FallingHazardInd;
            d.HeightCrownSource = dt.HeightCrownSourceCode;
            d.HeightSource = dt.HeightSourceCode;
            d.HeightToLeaningTip = dt.HeightToLeaningTip.DoubleDecimal();
            // The null-conditional keeps a missing indicator as null instead of forcing a value.
            d.IsSuitableForHeight = dt.SuitableForHeightInd?.ToYorN();
            // Null stays null; otherwise Convert.ToInt32 rounds a fractional value to the nearest
            // whole number with halves going to even (12.5 gives 12, 13.5 gives 14). The ?? 0 only
            // satisfies the type, since null is handled first.
            d.HeightToLiveCrown = dt.HeightToLiveCrown == null ? (int?)null : Convert.ToInt32((dt.HeightToLiveCrown ?? 0).DoubleDecimal());
            d.IsLeadingSpeciesTree = dt.LeadingSpeciesTreeInd;
            d.LeaningTreeBearing = dt.LeaningTreeBearing;
            d.TotalHeight = dt.Length.DoubleDecimal();
            d.LiveCrownPercent = dt.LiveCrownPercent;
            d.MeasurementAnomaly = dt.MeasurementAnomalyCode;
            d.MicroscopeAge = dt.MicroscopeAge;
            d.IsOtherTree = dt.OtherTreeInd;
            d.ProratedLength = dt.ProrateLength.DoubleDecimal();
            d.ProratedRingCount = dt.ProrateRingCount;
            d.IsRandomTree = dt.RandomTreeInd;
            d.RemainingBarkPercent = dt.RemainingBarkPercent;
            d.IsResidual = dt.ResidualInd;
            d.PlotMeasurementId = dt.SampleMeasurementGuid;
            d.IsSecondSpeciesTree = dt.SecondSpeciesTreeInd;
            d.IsVeteran = dt.VeteranInd;
            d.SiteIndex = dt.SiteIndex.DoubleDecimal();
            d.SpeciesWasChanged = dt.SpeciesChangeInd;
            d.HasSpiralGrain = dt.SpiralGrainInd;
            d.IsTopHeightTree = dt.TopHeightTreeInd;
            d.TotalAge = dt.TotalAge;
            d.TreeId = dt.TreeGuid;

            // The catch only records which tree measurement was being mapped; throw; rethrows the
            // original exception with its stack intact.
            try
            {
                d.TreeDamages = Mapper.Map<IIdSelfTrackingCollection<TreeDamage>>(dt.TreeDamageOccurrences, false);
            }
            catch
            {
                Mapper.MappingErrorMessage = $"Mapping error in TreeMeasurement {dt.TreeMeasurementGuid} {TreeDamageOccurrenceMapping.MappingErrorInfo}";
                Log.Debug(Mapper.MappingErrorMessage);
                throw;
            }

            // Stamps every damage with this measurement's id, which relies on d.Id having been
            // assigned above.
            d.TreeDamages.ForEach(td => td.TreeMeasurementId = d.Id);

            d.TreeExtant = dt.TreeExtantCode;
            // Loss indicators get the same back-reference step as damages but have no catch block,
            // so a failure here propagates without this method setting MappingErrorMessage.
            d.TreeLossIndicators = Mapper.Map<IIdSelfTrackingCollection<TreeLossIndicator>>(dt.TreeLossIndicators, false);
            d.TreeLossIndicators.ForEach(td => td.TreeMeasurementId = d.Id);
            // Id and TreeMeasurementId hold the same guid; DomainToDataTransfer reads
            // TreeMeasurementId, not Id, when writing it back.
            d.TreeMeasurementId = dt.TreeMeasurementGuid;
            d.TreeStance = dt.TreeStanceCode;
            d.TreeSuppression = dt.TreeSuppressionCode;
            d.RequiredVerticalDistanceMeasurement = dt.VertDistanceMeasReqInd;

            // The VRI part is mapped onto the same domain object d, not a separate child; the call
            // runs even when VriTreeMeasurement is null, and only the id assignment is guarded.
            Mapper.Map(dt.VriTreeMeasurement, d);
            if (dt.VriTreeMeasurement != null)
            {
                d.VriTreeMeasurementId = dt.VriTreeMeasurement.VriTreeMeasurementGuid;
            }
        }

        /// <summary>
        /// Writes the domain object into an existing transfer object. TreeMeasurementId must have a
        /// value: its .Value is read for the child collections and the guid, and reading it when
        /// null throws InvalidOperationException.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            TreeMeasurement d = (TreeMeasurement)domain;
            DataTransfer.Object.TreeMeasurement dt = (DataTransfer.Object.TreeMeasurement)dataTransfer;

            dt.DiameterAtBoringHeight = d.DiameterAtBoringHeight.DoubleDecimal();
            dt.AgeMeasmtHeight = d.AgeMeasurementHeight.DoubleDecimal();
            dt.AgeCoreMissedYears = d.AgeCoreMissedYears;
            dt.AgeCoreMissedYearsLab = d.AgeCoreMissedYearsLab;
            dt.AgeCorrection = d.AgeCorrection;
            dt.AgeMeasureCode = d.AgeMeasure.EmptyAsNull();
            dt.AgeRepresentativeInd = d.IsRepresentativeAge;
            dt.BoringAge = d.BoringAge;
            dt.BrokenTopInd = d.IsBrokenTop.IsYes();
            dt.CommentText = d.Comments;
            dt.CrownClassCode = d.CrownClass == StringConstants.DOES_NOT_APPLY || d.CrownClass.IsNullOrWhiteSpace() ? null : d.CrownClass;
            // Blank becomes null so an unanswered indicator stays unanswered; any other text goes
            // through IsYes.
            dt.SuitableForHeightInd = d.IsSuitableForHeight.IsNullOrWhiteSpace() ? (bool?)null : d.IsSuitableForHeight.IsYes();
            dt.Diameter = d.Diameter.DoubleDecimal();
            // The height sent is the fixed 1.3 whenever a diameter exists, and null otherwise; the
            // domain's DiameterMeasurementHeight is not read here.
            dt.DiameterMeasmtHeight = d.Diameter == null ? (float?)null : 1.3f;
            dt.DiameterRepresentativeInd = d.IsRepresentativeDiameter;
            // A blank source defaults to "M", "-" is sent as null, and any other code passes
            // through; HeightSourceCode follows the same rule.
            dt.DiameterSourceCode = d.DiameterSource.IsNullOrWhiteSpace() ? "M" : d.DiameterSource == "-" ? null : d.DiameterSource;
            dt.ExtraTreeInd = d.IsExtraTree;
            dt.FallingHazardInd = d.IsFallingHazard;
            dt.HeightSourceCode = d.HeightSource.IsNullOrWhiteSpace() ? "M" : d.HeightSource == "-" ? null : d.HeightSource;
            // Must come after the HeightSourceCode line because it reads the converted dt value.
            // With a live-crown height but no crown source, the height source is reused:
            // HeightToLiveCrown 8, HeightCrownSource "", HeightSource "" gives "M" for both codes;
            // if HeightSource is "-", the blank crown source is kept.
            dt.HeightCrownSourceCode = d.HeightToLiveCrown.HasValue && d.HeightCrownSource.IsNullOrWhiteSpace() && !dt.HeightSourceCode.IsNullOrWhiteSpace() ? dt.HeightSourceCode : d.HeightCrownSource;
            dt.HeightToLeaningTip = d.HeightToLeaningTip.DoubleDecimal();
            dt.HeightToLiveCrown = d.HeightToLiveCrown == null ? (float?)null : d.HeightToLiveCrown;
            dt.LeadingSpeciesTreeInd = d.IsLeadingSpeciesTree;
            dt.LeaningTreeBearing = d.LeaningTreeBearing;
            dt.Length = d.TotalHeight.DoubleDecimal();
            dt.LiveCrownPercent = d.LiveCrownPercent;
            dt.MeasurementAnomalyCode = d.MeasurementAnomaly.EmptyAsNull();
            dt.MicroscopeAge = d.MicroscopeAge;
            dt.OtherTreeInd = d.IsOtherTree;
            dt.ProrateLength = d.ProratedLength.DoubleDecimal();
            dt.ProrateRingCount = d.ProratedRingCount;
            dt.RandomTreeInd = d.IsRandomTree;
            dt.RemainingBarkPercent = d.RemainingBarkPercent;
            dt.ResidualInd = d.IsResidual;
            dt.SampleMeasurementGuid = d.PlotMeasurementId;
            dt.SecondSpeciesTreeInd = d.IsSecondSpeciesTree;
            dt.SiteIndex = d.SiteIndex;
            dt.SpeciesChangeInd = d.SpeciesWasChanged;
            dt.SpiralGrainInd = d.HasSpiralGrain;
            dt.TopHeightTreeInd = d.IsTopHeightTree;
            dt.TotalAge = d.TotalAge;
            dt.VeteranInd = d.IsVeteran;

            // As on import, the catch only puts the tree number into Mapper.MappingErrorMessage
            // and logs it before rethrowing.
            try
            {
                dt.TreeDamageOccurrences = Mapper.Map<ICollection<DataTransfer.Object.TreeDamageOccurrence>>(d.TreeDamages, false);
            }
            catch
            {
                Mapper.MappingErrorMessage = $"Mapping error in Tree {d.TreeNumber} {TreeDamageOccurrenceMapping.MappingErrorInfo}";
                Log.Debug(Mapper.MappingErrorMessage);
                throw;
            }

            dt.TreeDamageOccurrences.ForEach(tdo => tdo.TreeMeasurementGuid = d.TreeMeasurementId.Value);

            dt.TreeExtantCode = d.TreeExtant.EmptyAsNull();
            dt.TreeGuid = d.TreeId;
            dt.TreeLossIndicators = Mapper.Map<ICollection<DataTransfer.Object.TreeLossIndicator>>(d.TreeLossIndicators, false);
            dt.TreeLossIndicators.ForEach(tdo => tdo.TreeMeasurementGuid = d.TreeMeasurementId.Value);
            dt.TreeMeasurementGuid = d.TreeMeasurementId.Value;
            dt.TreeStanceCode = d.TreeStance.EmptyAsNull();
            dt.TreeSuppressionCode = d.TreeSuppression.EmptyAsNull();
            dt.VertDistanceMeasReqInd = d.RequiredVerticalDistanceMeasurement;

            // VRI data is exported only when the domain object reports some, and is mapped from d
            // itself; without a VriTreeMeasurementId the method logs and throws after every other
            // field of dt has already been written.
            if (d.HasAnyVriTreeMeasurements())
            {
                if (d.VriTreeMeasurementId != null)
                {
                    dt.VriTreeMeasurement = Mapper.Map<DataTransfer.Object.VriTreeMeasurement>(d, false);
                }
                else
                {
                    string msg = $"Failed to export VriTreeMeasurement.  Plot {d.PlotMeasurementType} Tree# {d.TreeNumber} Has VriTreeMeasurement data but no VriTreeMeasurementId.";
                    Log.Debug(msg);
                    dt.VriTreeMeasurement = null;
                    throw new InvalidOperationException(msg);
                }
            }
        }
    }
}
