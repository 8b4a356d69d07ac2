/*
 * Copies a site feature assessment between its domain form and its persistence entity, in both
 * directions. The Mappings property pairs each (source type, target type) key with one of the two
 * converter methods, so the shared Mapper can find the right one. Each converter casts its two
 * object arguments, runs the base class mapping first, copies the assessment's own fields one by
 * one, and hands the linked plot measurement back to Mapper. The entity-to-domain direction wraps
 * all its assignments between TrackingOff and TrackingOn on the domain object.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class SiteFeatureAssessmentMapping : CommentedMapping
	{
		#region overrided property
		/// <summary>
		/// A new dictionary is built on every get, and MapKeyComparer decides key equality. It
		/// holds two entries, one per direction, and each value is a method of this instance.
		/// </summary>
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(SiteFeatureAssessment), typeof(SYDAFEN.Common.Data.Entity.SiteFeatureAssessment)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.SiteFeatureAssessment), typeof(SiteFeatureAssessment)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// The casts throw InvalidCastException if the arguments are not the expected domain and
		/// entity types. The caller supplies the entity instance and this method fills it in.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			SiteFeatureAssessment _domain = (SiteFeatureAssessment)domain;
			SYDAFEN.Common.Data.Entity.SiteFeatureAssessment _entity = (SYDAFEN.Common.Data.Entity.SiteFeatureAssessment)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.AspectBearing = _domain.AspectBearing;
			_entity.AspectIsLevel = _domain.AspectIsLevel;
			_entity.BedrockSubstratePercent = _domain.BedrockSubstratePercent;
			_entity.Elevation = _domain.Elevation;
			_entity.FloodHazard = _domain.FloodHazard;
			_entity.FlowingWaterPercent = _domain.FlowingWaterPercent;
			// The four gully and slope-failure flags are never written to the entity as null; a
			// missing value becomes "N". For example, a domain HasBetweenPlotGullies of null is
			// stored as "N" and reads back as "N", so a null flag does not survive a round trip.
			_entity.HasBetweenPlotGullies = _domain.HasBetweenPlotGullies ?? "N";
			_entity.HasGulliesOnIntegratedPlot = _domain.HasGulliesOnIntegratedPlot ?? "N";
			_entity.HasSlopeFailureBetweenPlots = _domain.HasSlopeFailureBetweenPlots ?? "N";
			_entity.HasSlopeFailureOnIntegratedPlot = _domain.HasSlopeFailureOnIntegratedPlot ?? "N";
			_entity.MeasurementLocation = _domain.MeasurementLocation;
			_entity.Microtopography = _domain.Microtopography;
			_entity.RockFragmentSubstratePercent = _domain.RockFragmentSubstratePercent;
			_entity.SitePositionMeso = _domain.SitePositionMeso;
			_entity.SlopePercent = _domain.SlopePercent;
			_entity.SoilFeatureIsApplicable = _domain.SoilFeatureIsApplicable;
			_entity.StandingWaterPercent = _domain.StandingWaterPercent;
			_entity.SurfaceShape = _domain.SurfaceShape;
			// The related plot measurement is mapped through Mapper, not copied as a reference.
			// PlotMeasurementId is copied separately on the next line, so the object and the id
			// are not checked against each other.
			_entity.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Data.Entity.PlotMeasurement>(_domain.PlotMeasurement, false);
			_entity.PlotMeasurementId = _domain.PlotMeasurementId;
		}

		/// <summary>
		/// TrackingOff comes before the base mapping and TrackingOn after the last assignment, so
		/// every property set here happens between the two calls. If a cast or nested Mapper call
		/// throws, TrackingOn is not reached.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.SiteFeatureAssessment _entity = (SYDAFEN.Common.Data.Entity.SiteFeatureAssessment)entity;
			SiteFeatureAssessment _domain = (SiteFeatureAssessment)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.AspectBearing = _entity.AspectBearing;
			_domain.AspectIsLevel = _entity.AspectIsLevel;
			_domain.BedrockSubstratePercent = _entity.BedrockSubstratePercent;
			_domain.Elevation = _entity.Elevation;
			_domain.FloodHazard = _entity.FloodHazard;
			_domain.FlowingWaterPercent = _entity.FlowingWaterPercent;
			// Unlike the other direction, the flags are copied as they are, with no default
			// applied.
			_domain.HasBetweenPlotGullies = _entity.HasBetweenPlotGullies;
			_domain.HasGulliesOnIntegratedPlot = _entity.HasGulliesOnIntegratedPlot;
			_domain.HasSlopeFailureBetweenPlots = _entity.HasSlopeFailureBetweenPlots;
			_domain.HasSlopeFailureOnIntegratedPlot = _entity.HasSlopeFailureOnIntegratedPlot;
			_domain.MeasurementLocation = _entity.MeasurementLocation;
			_domain.Microtopography = _entity.Microtopography;
			_domain.RockFragmentSubstratePercent = _entity.RockFragmentSubstratePercent;
			_domain.SitePositionMeso = _entity.SitePositionMeso;
			_domain.SlopePercent = _entity.SlopePercent;
			_domain.SoilFeatureIsApplicable = _entity.SoilFeatureIsApplicable;
			_domain.StandingWaterPercent = _entity.StandingWaterPercent;
			_domain.SurfaceShape = _entity.SurfaceShape;
			_domain.PlotMeasurement = Mapper.Map<PlotMeasurement>(_entity.PlotMeasurement, false);
			_domain.PlotMeasurementId = _entity.PlotMeasurementId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
