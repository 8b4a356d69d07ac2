/*
 * Copies a PlotMeasurement to and from its VriSampleMeasurement transfer form, filling a target
 * object that the caller has already created. Mappings gives the shared mapping code one converter
 * per direction, keyed by source and target type. Each converter sets the identifier first. It
 * then maps every child collection or single child through Mapper and stamps each mapped child
 * with its parent's key: the domain Id coming in, VriSampleMeasurementGuid going out. Both
 * converters cast their object arguments directly, so passing any other type throws
 * InvalidCastException.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;
using dto = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
	public class VriSampleMeasurementMapping : ObjectMapping
	{
		/// <summary>
		/// A new dictionary is built on each read, with MapKeyComparer deciding key equality; each
		/// entry pairs a source-to-target type key with the method that fills the target.
		/// </summary>
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(PlotMeasurement), typeof(dto.VriSampleMeasurement)), DomainToDataTransfer },
					{ new MapKey(typeof(dto.VriSampleMeasurement), typeof(PlotMeasurement)), DataTransferToDomain }
				};
			}
		}

		/// <summary>
		/// Children are linked through plotMeasurement.Id, which this method never sets, so the
		/// domain object must already carry its Id when passed in; otherwise every child gets
		/// whatever Id holds at that moment.
		/// </summary>
		public void DataTransferToDomain(Object dataTransfer, Object domain)
		{
			var plotVisit = (dto.VriSampleMeasurement) dataTransfer;
			var plotMeasurement = (PlotMeasurement) domain;

			plotMeasurement.VriPlotMeasurementId = plotVisit.VriSampleMeasurementGuid;

			// Coarse Woody Debris
			plotMeasurement.CoarseWoodyDebrisPieces = Mapper.Map<IIdSelfTrackingCollection<CoarseWoodyDebrisPiece>>(plotVisit.CoarseWoodyDebrisPieces);
			// Every mapped child is re-pointed at this plot measurement, so no parent key survives
			// from the transfer side; the same stamp follows each collection below.
			plotMeasurement.CoarseWoodyDebrisPieces.ForEach(cwd => cwd.PlotMeasurementId = plotMeasurement.Id);

			// Comment
			if (plotMeasurement.Comments.IsNullOrWhiteSpace())
			{
				// Only an empty or whitespace comment is filled, so text already on the domain
				// object wins: a domain comment of "Dry" stays "Dry" even when CommentText is
				// "Wet".
				plotMeasurement.Comments = plotVisit.CommentText;
			}

			// Shrub Tallies
			plotMeasurement.ShrubTallies = Mapper.Map<IIdSelfTrackingCollection<ShrubTally>>(plotVisit.ShrubTallies);
			plotMeasurement.ShrubTallies.ForEach(st => st.PlotMeasurementId = plotMeasurement.Id);

			// Site features
			plotMeasurement.SiteFeatureAssessments = Mapper.Map<IIdSelfTrackingCollection<SiteFeatureAssessment>>(plotVisit.SiteFeatureAssessments);
			plotMeasurement.SiteFeatureAssessments.ForEach(sfa => sfa.PlotMeasurementId = plotMeasurement.Id);

			// Small Tree Tallies
			plotMeasurement.SmallTreeTallies.ForEach(stt => stt.PlotMeasurementId = plotMeasurement.Id);

			// Range Measurement
			plotMeasurement.RangeMeasurement = Mapper.Map<RangeMeasurement>(plotVisit.RangeMeasurement);
			// A single child can come back null, so its parent key is set only after this check;
			// the collections are stamped without one.
			if (plotMeasurement.RangeMeasurement != null)
			{
				plotMeasurement.RangeMeasurement.PlotMeasurementId = plotMeasurement.Id;
			}

			// SWD measurement
			plotMeasurement.SmallWoodyDebrisMeasurement = Mapper.Map<SmallWoodyDebrisMeasurement>(plotVisit.SmallWoodyDebrisMeasurement);
			if (plotMeasurement.SmallWoodyDebrisMeasurement != null)
			{
				plotMeasurement.SmallWoodyDebrisMeasurement.PlotMeasurementId = plotMeasurement.Id;
			}

			// Surface Substrates
			plotMeasurement.SurfaceSubstrates = Mapper.Map<IIdSelfTrackingCollection<SurfaceSubstrate>>(plotVisit.SurfaceSubstrates);
			plotMeasurement.SurfaceSubstrates.ForEach(ss => ss.PlotMeasurementId = plotMeasurement.Id);

			// Soil features
			plotMeasurement.SoilFeatureAssessments = Mapper.Map<IIdSelfTrackingCollection<SoilFeatureAssessment>>(plotVisit.SoilFeatureAssessments);
			plotMeasurement.SoilFeatureAssessments.ForEach(sfa => sfa.PlotMeasurementId = plotMeasurement.Id);

			//Soil Samples
			plotMeasurement.SoilSamples = Mapper.Map<IIdSelfTrackingCollection<SoilSample>>(plotVisit.SoilSamples);
			plotMeasurement.SoilSamples.ForEach(ss => ss.PlotMeasurementId = plotMeasurement.Id);

			//Stump Tallies
			plotMeasurement.StumpTallies = Mapper.Map<IIdSelfTrackingCollection<StumpTally>>(plotVisit.StumpTallies);
			plotMeasurement.StumpTallies.ForEach(stumpTally => stumpTally.PlotMeasurementId = plotMeasurement.Id);

			// Succession Interpretations
			plotMeasurement.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(plotVisit.SuccessionInterpretation);
			if (plotMeasurement.SuccessionInterpretation != null)
			{
				plotMeasurement.SuccessionInterpretation.PlotMeasurementId = plotMeasurement.Id;
			}

			// Succession History
			plotMeasurement.SuccessionHistory = Mapper.Map<SuccessionHistory>(plotVisit.SuccessionHistory);
			if (plotMeasurement.SuccessionHistory != null)
			{
				plotMeasurement.SuccessionHistory.PlotMeasurementId = plotMeasurement.Id;
			}

			plotMeasurement.VegetativeLayerSummaries = Mapper.Map<IIdSelfTrackingCollection<VegetativeLayerSummary>>(plotVisit.VegetativeLayerSummaries);
			plotMeasurement.VegetativeLayerSummaries.ForEach(summary => summary.PlotMeasurementId = plotMeasurement.Id);

			//Vegetative Sample Items
			plotMeasurement.VegetativePlotItems = Mapper.Map<IIdSelfTrackingCollection<VegetativePlotItem>>(plotVisit.VegetativeSampleItems);
			// The transfer side calls these VegetativeSampleItems and the domain calls them
			// VegetativePlotItems; DomainToDataTransfer maps them back across the same pair.
			plotMeasurement.VegetativePlotItems.ForEach(plotItem => plotItem.PlotMeasurementId = plotMeasurement.Id);
		}

		/// <summary>
		/// VriPlotMeasurementId must hold a value, since reading .Value on an empty one throws
		/// InvalidOperationException before anything is copied.
		/// </summary>
		public void DomainToDataTransfer(Object domain, Object dataTransfer)
		{
			var plotMeasurement = (PlotMeasurement) domain;
			var plotVisit = (dto.VriSampleMeasurement) dataTransfer;

			// The guid is set first because most children below copy it from plotVisit; moving
			// this line later would stamp them with the target's previous value.
			plotVisit.VriSampleMeasurementGuid = plotMeasurement.VriPlotMeasurementId.Value;

			// Unlike the inbound rule, the comment is copied every time, including when it is null
			// or blank.
			plotVisit.CommentText = plotMeasurement.Comments;

			//Coarse Woody Debris
			plotVisit.CoarseWoodyDebrisPieces = Mapper.Map < ICollection<dto.CoarseWoodyDebrisPiece>>(plotMeasurement.CoarseWoodyDebrisPieces);
			plotVisit.CoarseWoodyDebrisPieces.ForEach(cwd => cwd.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);

			//Shrub Tallies
			plotVisit.ShrubTallies = Mapper.Map<ICollection<dto.ShrubTally>>(plotMeasurement.ShrubTallies);
			// This reads the guid from the domain side instead of plotVisit, but both hold
			// VriPlotMeasurementId by now, so the result matches the other collections.
			plotVisit.ShrubTallies.ForEach(st => st.VriSampleMeasurementGuid = plotMeasurement.VriPlotMeasurementId.Value);

			// Surface Substrates
			plotVisit.SurfaceSubstrates = Mapper.Map<ICollection<dto.SurfaceSubstrate>>(plotMeasurement.SurfaceSubstrates);
			plotVisit.SurfaceSubstrates.ForEach(ss => ss.VriSampleMeasurementGuid = plotMeasurement.VriPlotMeasurementId.Value);

			// Site Features
			plotVisit.SiteFeatureAssessments = Mapper.Map<ICollection<dto.SiteFeatureAssessment>>(plotMeasurement.SiteFeatureAssessments);
			plotVisit.SiteFeatureAssessments.ForEach(sfa => sfa.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);

			// Range Measurement
			plotVisit.RangeMeasurement = Mapper.Map<dto.RangeMeasurement>(plotMeasurement.RangeMeasurement);
			if (plotVisit.RangeMeasurement != null)
			{
				plotVisit.RangeMeasurement.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid;
			}

			// SWD measurement
			plotVisit.SmallWoodyDebrisMeasurement = Mapper.Map<dto.SmallWoodyDebrisMeasurement>(plotMeasurement.SmallWoodyDebrisMeasurement);
			if (plotVisit.SmallWoodyDebrisMeasurement != null)
			{
				plotVisit.SmallWoodyDebrisMeasurement.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid;
			}

			// Soil features
			plotVisit.SoilFeatureAssessments = Mapper.Map<ICollection<dto.SoilFeatureAssessment>>(plotMeasurement.SoilFeatureAssessments);
			plotVisit.SoilFeatureAssessments.ForEach(sfa => sfa.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);

			//Soil Samples
			plotVisit.SoilSamples = Mapper.Map<ICollection<dto.SoilSample>>(plotMeasurement.SoilSamples);
			plotVisit.SoilSamples.ForEach(ss => ss.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);

			// Stump tallies go out only for plots of category ST; for any other category
			// plotVisit.StumpTallies keeps whatever the passed-in object already held. The inbound
			// direction maps them regardless of category.
			if (plotMeasurement.Category == PlotCategory.ST)
			{
				//Stump Tallies
				plotVisit.StumpTallies = Mapper.Map<ICollection<dto.StumpTally>>(plotMeasurement.StumpTallies);
				plotVisit.StumpTallies.ForEach(stumpTally => stumpTally.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);
			}

			// Succession Interpretations
			plotVisit.SuccessionInterpretation = Mapper.Map<dto.SuccessionInterpretation>(plotMeasurement.SuccessionInterpretation);
			if (plotVisit.SuccessionInterpretation != null)
			{
				plotVisit.SuccessionInterpretation.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid;
			}

			// Succession History
			plotVisit.SuccessionHistory = Mapper.Map<dto.SuccessionHistory>(plotMeasurement.SuccessionHistory);
			if (plotVisit.SuccessionHistory != null)
			{
				plotVisit.SuccessionHistory.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid;
			}

			plotVisit.VegetativeLayerSummaries = Mapper.Map<ICollection<dto.VegetativeLayerSummary>>(plotMeasurement.VegetativeLayerSummaries);
			plotVisit.VegetativeLayerSummaries.ForEach(summary => summary.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);


			//Vegetative Sample Items
			plotVisit.VegetativeSampleItems = Mapper.Map<ICollection<dto.VegetativeSampleItem>>(plotMeasurement.VegetativePlotItems);
			plotVisit.VegetativeSampleItems.ForEach(sampleItem => sampleItem.VriSampleMeasurementGuid = plotVisit.VriSampleMeasurementGuid);
		}
	}
}
