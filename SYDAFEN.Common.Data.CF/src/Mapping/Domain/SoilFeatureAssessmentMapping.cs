/*
 * Converts soil feature assessments between the domain object and the stored entity in both
 * directions, registering each direction as a converter keyed by source and target type. The base
 * class handles the shared commented members first, then the soil fields are copied one by one,
 * while the plot measurement and soil descriptions go through Mapper. The domain keeps organic and
 * other soil descriptions in two lists but the entity holds one collection, so they are merged on
 * the way in and split by IsOrganic on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class SoilFeatureAssessmentMapping : CommentedMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get 
			{
				// A new dictionary is built on every get, so each caller receives its own
				// instance; MapKeyComparer decides key equality.
				IDictionary<MapKey, Converter> lItems = new Dictionary<MapKey, Converter>(new MapKeyComparer());
				lItems.Add
				(
					new MapKey(typeof(SoilFeatureAssessment), typeof(Entity.SoilFeatureAssessment)), 
					new Converter(DomainToEntity)
				);
				lItems.Add
				(
					new MapKey(typeof(Entity.SoilFeatureAssessment), typeof(SoilFeatureAssessment)), 
					new Converter(EntityToDomain)
				);
				return lItems;
			}
		}
		
	/// <summary>
	/// Both arguments are cast first, so anything but the expected domain and entity types throws
	/// InvalidCastException before any field is written.
	/// </summary>
	public void DomainToEntity(object domain, object entity)
	{
		SoilFeatureAssessment domainSoilFeatureAssessment = (SoilFeatureAssessment)domain;
		Entity.SoilFeatureAssessment entitySoilFeatureAssessment = (Entity.SoilFeatureAssessment)entity;
	
		// Casting to CommentedIdSelfTracking and CommentedEntity lets the base mapping handle the
		// members those types share, before the soil-specific fields below.
		base.DomainToEntity((CommentedIdSelfTracking)domainSoilFeatureAssessment, (Entity.Core.CommentedEntity)entitySoilFeatureAssessment);
		entitySoilFeatureAssessment.BedrockDepth = domainSoilFeatureAssessment.BedrockDepth;
		entitySoilFeatureAssessment.CarbonatesDepth = domainSoilFeatureAssessment.CarbonatesDepth;
		entitySoilFeatureAssessment.DepthIsNotApplicable = domainSoilFeatureAssessment.DepthIsNotApplicable;
		entitySoilFeatureAssessment.FrozenLayerDepth = domainSoilFeatureAssessment.FrozenLayerDepth;
		entitySoilFeatureAssessment.HumusForm = domainSoilFeatureAssessment.HumusForm;
		entitySoilFeatureAssessment.MeasurementLocation = domainSoilFeatureAssessment.MeasurementLocation;
		entitySoilFeatureAssessment.MottlesDepth = domainSoilFeatureAssessment.MottlesDepth;
		entitySoilFeatureAssessment.PitDepth = domainSoilFeatureAssessment.PitDepth;
		// The referenced plot measurement is converted through Mapper because the domain and
		// entity types differ, while its id on the next line is copied as a plain value.
		entitySoilFeatureAssessment.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(domainSoilFeatureAssessment.PlotMeasurement, false);
		entitySoilFeatureAssessment.PlotMeasurementId=	domainSoilFeatureAssessment.PlotMeasurementId;
		entitySoilFeatureAssessment.PredominantSurficialMaterial = domainSoilFeatureAssessment.PredominantSurficialMaterial;
		
		entitySoilFeatureAssessment.RootRestPanDepth = domainSoilFeatureAssessment.RootRestPanDepth;
		entitySoilFeatureAssessment.SecondarySurficialMaterial = domainSoilFeatureAssessment.SecondarySurficialMaterial;
		entitySoilFeatureAssessment.SoilClassification = domainSoilFeatureAssessment.SoilClassification;
		entitySoilFeatureAssessment.SoilColor = domainSoilFeatureAssessment.SoilColor;
		// Organic descriptions come first, then the others, in one list; for example, 2 organic
		// and 3 other descriptions become one entity collection of 5. Both domain lists must be
		// non-null, because Enumerable.Concat throws ArgumentNullException on a null source.
		entitySoilFeatureAssessment.SoilDescriptions = Mapper.Map<ICollection<Entity.SoilDescription>>
			(
				domainSoilFeatureAssessment.OrganicSoilDescriptions.Concat(domainSoilFeatureAssessment.SoilDescriptions).ToList(),
				false
			);
		entitySoilFeatureAssessment.SoilDrainage = domainSoilFeatureAssessment.SoilDrainage;
		entitySoilFeatureAssessment.SoilMoisture = domainSoilFeatureAssessment.SoilMoisture;
		entitySoilFeatureAssessment.WaterTableDepth = domainSoilFeatureAssessment.WaterTableDepth;
		
	}
	
	
	
	/// <summary>
	/// Tracking is switched off before the base mapping and back on only after the last field, so
	/// any new field assignment belongs between those two calls.
	/// </summary>
	public void EntityToDomain(object entity, object domain)
	{
		Entity.SoilFeatureAssessment entitySoilFeatureAssessment = (Entity.SoilFeatureAssessment)entity;
		SoilFeatureAssessment domainSoilFeatureAssessment = (SoilFeatureAssessment)domain;
		
		domainSoilFeatureAssessment.TrackingOff();
		base.EntityToDomain((Entity.Core.CommentedEntity)entitySoilFeatureAssessment, (CommentedIdSelfTracking)domainSoilFeatureAssessment);
		domainSoilFeatureAssessment.BedrockDepth = entitySoilFeatureAssessment.BedrockDepth;
		domainSoilFeatureAssessment.CarbonatesDepth = entitySoilFeatureAssessment.CarbonatesDepth;
		domainSoilFeatureAssessment.DepthIsNotApplicable = entitySoilFeatureAssessment.DepthIsNotApplicable;
		domainSoilFeatureAssessment.FrozenLayerDepth = entitySoilFeatureAssessment.FrozenLayerDepth;
		domainSoilFeatureAssessment.HumusForm = entitySoilFeatureAssessment.HumusForm;
		domainSoilFeatureAssessment.MeasurementLocation = entitySoilFeatureAssessment.MeasurementLocation;
		domainSoilFeatureAssessment.MottlesDepth = entitySoilFeatureAssessment.MottlesDepth;
		// The single entity collection is split by IsOrganic. With 5 entity descriptions of which
		// 2 are organic, OrganicSoilDescriptions receives 2 and SoilDescriptions (further down)
		// receives the other 3. A null entity SoilDescriptions throws ArgumentNullException from
		// Where.
		domainSoilFeatureAssessment.OrganicSoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<SoilDescription>>(
			entitySoilFeatureAssessment.SoilDescriptions.Where(sd => sd.IsOrganic).ToList(),
			false);
		domainSoilFeatureAssessment.PitDepth = entitySoilFeatureAssessment.PitDepth;
		domainSoilFeatureAssessment.PlotMeasurement = Mapper.Map<PlotMeasurement>(entitySoilFeatureAssessment.PlotMeasurement, false);
		domainSoilFeatureAssessment.PlotMeasurementId=	entitySoilFeatureAssessment.PlotMeasurementId;
		domainSoilFeatureAssessment.PredominantSurficialMaterial = entitySoilFeatureAssessment.PredominantSurficialMaterial;
		domainSoilFeatureAssessment.RootRestPanDepth = entitySoilFeatureAssessment.RootRestPanDepth;
		domainSoilFeatureAssessment.SecondarySurficialMaterial = entitySoilFeatureAssessment.SecondarySurficialMaterial;
		domainSoilFeatureAssessment.SoilClassification = entitySoilFeatureAssessment.SoilClassification;
		domainSoilFeatureAssessment.SoilColor = entitySoilFeatureAssessment.SoilColor;
		domainSoilFeatureAssessment.SoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<SoilDescription>>(
			entitySoilFeatureAssessment.SoilDescriptions.Where(sd => sd.IsOrganic == false).ToList(),
			false);
		domainSoilFeatureAssessment.SoilDrainage = entitySoilFeatureAssessment.SoilDrainage;
		domainSoilFeatureAssessment.SoilMoisture = entitySoilFeatureAssessment.SoilMoisture;
		domainSoilFeatureAssessment.WaterTableDepth = entitySoilFeatureAssessment.WaterTableDepth;
		domainSoilFeatureAssessment.TrackingOn();
	}
	

		
		
	}
}
