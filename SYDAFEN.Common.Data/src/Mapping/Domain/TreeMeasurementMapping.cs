/*
 * Converts tree measurements between domain and entity forms in both directions, building on
 * CommentedMapping. Saving copies every field straight across and sends PlotMeasurement,
 * TreeDamages, TreeLossIndicators and LogAssessments through Mapper. Loading is not a mirror: many
 * flags pass through the IsTrue extension, HeightToLiveCrown is converted to an int, and the
 * collections come back as IIdSelfTrackingCollection, all while tracking is off. A field added to
 * the types needs a line in both methods. The two lists are ordered differently, so compare them
 * by name.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	using System;
	using Core;
	using SYDAFEN.Common.Utility.Map;
	using System.Collections.Generic;
	using Common.Domain.Data;
	using Utility.Extensions;
	using Utility.Tracking;

	internal class TreeMeasurementMapping : CommentedMapping
	{
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Two keys, one per direction; the dictionary is rebuilt on every read of
                // Mappings.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{new MapKey(typeof (TreeMeasurement), typeof (Common.Data.Entity.TreeMeasurement)), DomainToEntity},
							{
								new MapKey(typeof (Common.Data.Entity.TreeMeasurement), typeof (TreeMeasurement)), EntityToDomain
							}
						};
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
			// The casts fail with InvalidCastException on objects of other types, before the base
			// step or any field is written.
			var d = (TreeMeasurement)domain;
			var e = (Common.Data.Entity.TreeMeasurement)entity;

			// The CommentedMapping step runs first, so any property it also sets would be replaced
			// by the assignments below.
			base.DomainToEntity(d, e);

            e.AgeCoreMissedYears = d.AgeCoreMissedYears;
            e.AgeCoreMissedYearsLab = d.AgeCoreMissedYearsLab;
            e.AgeCorrection = d.AgeCorrection;
            e.AgeMeasure = d.AgeMeasure;
            e.AgeMeasurementHeight = d.AgeMeasurementHeight;
            e.AgeSource = d.AgeSource;
            e.Azimuth = d.Azimuth;
            e.BarkRetention = d.BarkRetention;
            e.BoringAge = d.BoringAge;
            e.CrownClass = d.CrownClass;
            e.CrownCondition = d.CrownCondition;
            e.Diameter = d.Diameter;
            e.DiameterAtBoringHeight = d.DiameterAtBoringHeight;
            e.DiameterMeasurementHeight = d.DiameterMeasurementHeight;
            e.DiameterSource = d.DiameterSource;
            e.Distance = d.Distance;
            e.DistanceTarget = d.DistanceTarget;
            e.HasSpiralGrain = d.HasSpiralGrain;
            e.HeightCrownSource = d.HeightCrownSource;
            e.HeightDiameterCurveUse = d.HeightDiameterCurveUse;
            e.HeightSource = d.HeightSource;
            e.HeightToLeaningTip = d.HeightToLeaningTip;
            e.HeightToLiveCrown = d.HeightToLiveCrown;
            // Flags such as this one are copied as they are when saving; the load path passes them
            // through IsTrue instead.
            e.IsBenchmarkAge = d.IsBenchmarkAge;
            e.IsBrokenTop = d.IsBrokenTop;
            e.IsExtraTree = d.IsExtraTree;
            e.IsFallingHazard = d.IsFallingHazard;
            e.IsLeadingSpeciesTree = d.IsLeadingSpeciesTree;
            e.IsNetVolumeAdjustmentFactorTree = d.IsNetVolumeAdjustmentFactorTree;
            e.Layer = d.Layer;
            e.TreeNumber = d.TreeNumber;
            e.NearTreeNumber = d.NearTreeNumber;
            e.Species = d.Species;
            e.WasAged = d.WasAged;
            e.IsOtherTree = d.IsOtherTree;
            e.IsPlanted = d.IsPlanted;
            e.IsRandomTree = d.IsRandomTree;
            e.IsRepresentativeAge = d.IsRepresentativeAge;
            e.IsRepresentativeDiameter = d.IsRepresentativeDiameter;
            e.IsResidual = d.IsResidual;
            e.IsSecondSpeciesTree = d.IsSecondSpeciesTree;
            e.IsTopHeightTree = d.IsTopHeightTree;
            e.IsVeteran = d.IsVeteran;
            e.LeaningTreeBearing = d.LeaningTreeBearing;
            e.LiveCrownPercent = d.LiveCrownPercent;
            e.MeasurementAnomaly = d.MeasurementAnomaly;
            e.MicroscopeAge = d.MicroscopeAge;
            // Mapper converts the related plot measurement, and PlotMeasurementId is copied on its
            // own next line, so both the reference and the key reach the entity.
            e.PlotMeasurement = Mapper.Map<Common.Data.Entity.PlotMeasurement>(d.PlotMeasurement);
            e.PlotMeasurementId = d.PlotMeasurementId;
            e.ProratedLength = d.ProratedLength;
            e.ProratedRingCount = d.ProratedRingCount;
            e.RemainingBarkPercent = d.RemainingBarkPercent;
            e.RequiredVerticalDistanceMeasurement = d.RequiredVerticalDistanceMeasurement;
            e.SiteIndex = d.SiteIndex;
            e.SiteVisitId = d.SiteVisitId;
            e.SpeciesWasChanged = d.SpeciesWasChanged;
            e.TagIsMissing = d.TagIsMissing;
            e.TotalAge = d.TotalAge;
            e.TotalHeight = d.TotalHeight;
            e.TreeClass = d.TreeClass;
            // Domain collections become ICollection entity collections through Mapper; the same
            // holds for TreeLossIndicators and LogAssessments below.
            e.TreeDamages = Mapper.Map<ICollection<Common.Data.Entity.TreeDamage>>(d.TreeDamages);
            e.TreeExtant = d.TreeExtant;
            e.TreeId = d.TreeId;
            e.PlotId = d.PlotId;
            e.TreeLossIndicators = Mapper.Map<ICollection<Common.Data.Entity.TreeLossIndicator>>(d.TreeLossIndicators);
            e.TreeMeasurementId = d.TreeMeasurementId;
            e.TreeStance = d.TreeStance;
            e.TreeSuppression = d.TreeSuppression;
            e.VriTreeMeasurementId = d.VriTreeMeasurementId;
            e.TreeDetailComments = d.TreeDetailComments;
            e.IsOutOfPlot = d.IsOutOfPlot;
            e.SiteSectorNumber = d.SiteSectorNumber;
            e.TaggingSectorNumber = d.TaggingSectorNumber;
            e.TreeDetailId = d.TreeDetailId;
            // Azimuth is assigned a second time here from the same source, so the value matches
            // the earlier line.
            e.Azimuth = d.Azimuth;
            e.Slope = d.Slope;
            e.SlopeDistance = d.SlopeDistance;
            e.LogAssessments = Mapper.Map<ICollection<Common.Data.Entity.LogAssessment>>(d.LogAssessments);
            e.IsSuitableForAge = d.IsSuitableForAge;
            e.IsSuitableForHeight = d.IsSuitableForHeight;
            e.IsSuitableForSiteIndex = d.IsSuitableForSiteIndex;
            // VriTreeMeasurementId was already set above from the same value; repeating it leaves
            // the result unchanged.
            e.VriTreeMeasurementId = d.VriTreeMeasurementId;
            e.PlotMeasurementType = d.PlotMeasurementType;
            e.WalkthroughTree = d.WalkthroughTree;
            e.WoodCondition = d.WoodCondition;
        }

        public void EntityToDomain(object entity, object domain)
        {
			var e = (Common.Data.Entity.TreeMeasurement)entity;
			var d = (TreeMeasurement)domain;

            // Tracking stays off through the base step and every assignment below, and is turned
            // back on only at the end; an exception in between returns with TrackingOn not called.
            d.TrackingOff();

			base.EntityToDomain(e, d);

            d.AgeCoreMissedYears = e.AgeCoreMissedYears;
            d.AgeCoreMissedYearsLab = e.AgeCoreMissedYearsLab;
            d.AgeCorrection = e.AgeCorrection;
            // IsRepresentativeAge is loaded here among the age fields rather than in its save-path
            // position; the domain receives what IsTrue returns for the entity value, whereas
            // saving copies the domain value unchanged.
            d.IsRepresentativeAge = e.IsRepresentativeAge.IsTrue();
            d.AgeMeasure = e.AgeMeasure;
            d.AgeMeasurementHeight = e.AgeMeasurementHeight;
            d.AgeSource = e.AgeSource;
            d.Azimuth = e.Azimuth;
            d.BarkRetention = e.BarkRetention;
            d.BoringAge = e.BoringAge;
            d.CrownClass = e.CrownClass;
            d.CrownCondition = e.CrownCondition;
            d.Diameter = e.Diameter;
            d.DiameterAtBoringHeight = e.DiameterAtBoringHeight;
            d.IsRepresentativeDiameter = e.IsRepresentativeDiameter.IsTrue();
            d.DiameterMeasurementHeight = e.DiameterMeasurementHeight;
            d.DiameterSource = e.DiameterSource;
            d.Distance = e.Distance;
            d.DistanceTarget = e.DistanceTarget;
            d.Slope = e.Slope;
            d.SlopeDistance = e.SlopeDistance;
            // HasSpiralGrain is one of several flags loaded through IsTrue; IsBrokenTop, WasAged,
            // IsPlanted and IsNetVolumeAdjustmentFactorTree are copied directly instead.
            d.HasSpiralGrain = e.HasSpiralGrain.IsTrue();
            d.HeightCrownSource = e.HeightCrownSource;
            d.HeightDiameterCurveUse = e.HeightDiameterCurveUse;
            d.HeightSource = e.HeightSource;
            d.HeightToLeaningTip = e.HeightToLeaningTip;
            // A null height stays null. Otherwise Convert.ToInt32 turns the value into an int; for
            // a fractional number it rounds to the nearest whole number with halves to even, so
            // 12.5 gives 12 and 13.5 gives 14. A value outside the int range throws
            // OverflowException.
            d.HeightToLiveCrown = e.HeightToLiveCrown == null ? null : (int?)Convert.ToInt32(e.HeightToLiveCrown);
            d.IsBenchmarkAge = e.IsBenchmarkAge.IsTrue();
            d.IsBrokenTop = e.IsBrokenTop;
            d.IsExtraTree = e.IsExtraTree.IsTrue();
            d.IsFallingHazard = e.IsFallingHazard.IsTrue();
            d.IsLeadingSpeciesTree = e.IsLeadingSpeciesTree.IsTrue();
            d.IsNetVolumeAdjustmentFactorTree = e.IsNetVolumeAdjustmentFactorTree;
            d.TreeNumber = e.TreeNumber;
            d.NearTreeNumber = e.NearTreeNumber;
            d.Species = e.Species;
            d.WasAged = e.WasAged;
            d.IsOtherTree = e.IsOtherTree.IsTrue();
            d.IsPlanted = e.IsPlanted;
            d.IsRandomTree = e.IsRandomTree.IsTrue();
            d.IsResidual = e.IsResidual.IsTrue();
            d.IsSecondSpeciesTree = e.IsSecondSpeciesTree.IsTrue();
            d.IsTopHeightTree = e.IsTopHeightTree.IsTrue();
            d.IsVeteran = e.IsVeteran.IsTrue();
            d.Layer = e.Layer;
            d.LeaningTreeBearing = e.LeaningTreeBearing;
            d.LiveCrownPercent = e.LiveCrownPercent;
            d.MeasurementAnomaly = e.MeasurementAnomaly;
            d.MicroscopeAge = e.MicroscopeAge;
            // The related plot measurement is converted through Mapper in the entity-to-domain
            // direction, with its id copied next.
            d.PlotMeasurement = Mapper.Map<PlotMeasurement>(e.PlotMeasurement);
            d.PlotMeasurementId = e.PlotMeasurementId;
            d.ProratedLength = e.ProratedLength;
            d.ProratedRingCount = e.ProratedRingCount;
            d.RemainingBarkPercent = e.RemainingBarkPercent;
            // RequiredVerticalDistanceMeasurement also passes through IsTrue on load, though
            // DomainToEntity copies it unchanged.
            d.RequiredVerticalDistanceMeasurement = e.RequiredVerticalDistanceMeasurement.IsTrue();
            d.SiteIndex = e.SiteIndex;
            d.SiteVisitId = e.SiteVisitId;
            d.SpeciesWasChanged = e.SpeciesWasChanged.IsTrue();
            d.TagIsMissing = e.TagIsMissing.IsTrue();
            d.TotalAge = e.TotalAge;
            d.TotalHeight = e.TotalHeight;
            d.TreeClass = e.TreeClass;
            // Entity collections are mapped into IIdSelfTrackingCollection instances, as are
            // TreeLossIndicators and LogAssessments below.
            d.TreeDamages = Mapper.Map<IIdSelfTrackingCollection<TreeDamage>>(e.TreeDamages);
            d.TreeExtant = e.TreeExtant;
            d.TreeId = e.TreeId;
            d.PlotId = e.PlotId;
            d.TreeLossIndicators = Mapper.Map<IIdSelfTrackingCollection<TreeLossIndicator>>(e.TreeLossIndicators);
            d.TreeMeasurementId = e.TreeMeasurementId;
            d.TreeStance = e.TreeStance;
            d.TreeSuppression = e.TreeSuppression;
            d.VriTreeMeasurementId = e.VriTreeMeasurementId;
            d.TreeDetailComments = e.TreeDetailComments;
            d.IsOutOfPlot = e.IsOutOfPlot;
            // SiteVisitId, Azimuth and VriTreeMeasurementId are each set twice in this method from
            // the same entity value, so the later lines only repeat the earlier result.
            d.SiteVisitId = e.SiteVisitId;
            d.SiteSectorNumber = e.SiteSectorNumber;
            d.TaggingSectorNumber = e.TaggingSectorNumber;
            d.TreeDetailId = e.TreeDetailId;
            d.Azimuth = e.Azimuth;
            d.LogAssessments = Mapper.Map<IIdSelfTrackingCollection<LogAssessment>>(e.LogAssessments);
            // The suitability flags are copied directly in both directions, with no IsTrue step.
            d.IsSuitableForAge = e.IsSuitableForAge;
            d.IsSuitableForHeight = e.IsSuitableForHeight;
            d.IsSuitableForSiteIndex = e.IsSuitableForSiteIndex;
            d.VriTreeMeasurementId = e.VriTreeMeasurementId;
            d.PlotMeasurementType = e.PlotMeasurementType;
            d.WalkthroughTree = e.WalkthroughTree;
            d.WoodCondition = e.WoodCondition;

            // Tracking is switched back on only after every field, including the mapped
            // collections, has been assigned.
            d.TrackingOn();

        }

        
    }
}
