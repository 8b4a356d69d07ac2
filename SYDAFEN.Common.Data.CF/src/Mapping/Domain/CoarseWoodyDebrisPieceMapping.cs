/*
 * Converts a coarse woody debris piece between its domain and entity forms. The Mappings getter
 * registers one converter per direction, keyed by source and target type. Each converter first
 * runs the base commented mapping, then copies the piece's fifteen measured and linking fields.
 * The entity-to-domain converter brackets the whole copy with tracking off and on. Both methods
 * list the same fields, so a new property must be added to each.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

// Ignore Spelling: Cwd

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	/// <summary>
	///     This class contains methods used to map Domain objects to the
	///     Data Entities that contain the data. The data is then stored in a persisted
	///     storage (file or data base). NOTE: This does not take advantage of the
	///     auto-generated EqualsOther method simply because the mapping is not always
	///     1-to-1!
	/// </summary>
	internal class CoarseWoodyDebrisPieceMapping : CommentedMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				// Built afresh on every get, so callers receive a new dictionary each time;
				// MapKeyComparer decides key equality.
				var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
				mappings.Add(new MapKey(typeof(CoarseWoodyDebrisPiece), typeof(Data.Entity.CoarseWoodyDebrisPiece)),
					DomainToEntity);

				mappings.Add(new MapKey(typeof(Data.Entity.CoarseWoodyDebrisPiece), typeof(CoarseWoodyDebrisPiece)),
					EntityToDomain);
				return mappings;
			}
		}

		/// <summary>
		/// Both arguments are cast directly, so any other type throws InvalidCastException before
		/// anything is copied.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			var domainCoarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece) domain;

			var entityCoarseWoodyDebrisPiece = (Data.Entity.CoarseWoodyDebrisPiece) entity;

			base.DomainToEntity(domainCoarseWoodyDebrisPiece, entityCoarseWoodyDebrisPiece);

			entityCoarseWoodyDebrisPiece.AtTransectDecayClass = domainCoarseWoodyDebrisPiece.AtTransectDecayClass;
			entityCoarseWoodyDebrisPiece.DiameterOrHorizontalLength = domainCoarseWoodyDebrisPiece.DiameterOrHorizontalLength;
			entityCoarseWoodyDebrisPiece.Depth = domainCoarseWoodyDebrisPiece.Depth;
			entityCoarseWoodyDebrisPiece.EntirePieceDecayClass = domainCoarseWoodyDebrisPiece.EntirePieceDecayClass;
			entityCoarseWoodyDebrisPiece.IsMerchantable = domainCoarseWoodyDebrisPiece.IsMerchantable;
			entityCoarseWoodyDebrisPiece.Length = domainCoarseWoodyDebrisPiece.Length;
			// The parent measurement is converted through Mapper.Map as its own object, and its Id
			// is copied separately, so both come from the same source piece.
			entityCoarseWoodyDebrisPiece.PlotMeasurement =
				Mapper.Map<Data.Entity.PlotMeasurement>(domainCoarseWoodyDebrisPiece.PlotMeasurement);
			entityCoarseWoodyDebrisPiece.PlotMeasurementId = domainCoarseWoodyDebrisPiece.PlotMeasurementId;
			entityCoarseWoodyDebrisPiece.SequenceNumber = domainCoarseWoodyDebrisPiece.SequenceNumber;
			entityCoarseWoodyDebrisPiece.Shape = domainCoarseWoodyDebrisPiece.Shape;
			entityCoarseWoodyDebrisPiece.SoundWoodPercent = domainCoarseWoodyDebrisPiece.SoundWoodPercent;
			entityCoarseWoodyDebrisPiece.Species = domainCoarseWoodyDebrisPiece.Species;
			entityCoarseWoodyDebrisPiece.TiltAngle = domainCoarseWoodyDebrisPiece.TiltAngle;
			entityCoarseWoodyDebrisPiece.TransectId = domainCoarseWoodyDebrisPiece.TransectId;
			entityCoarseWoodyDebrisPiece.WasLikelyRemoved = domainCoarseWoodyDebrisPiece.WasLikelyRemoved;
		}

		/// <summary>
		/// Mirrors DomainToEntity field for field; only the tracking calls differ.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			var entityCoarseWoodyDebrisPiece = (Data.Entity.CoarseWoodyDebrisPiece) entity;

			var domainCoarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece) domain;

			// Switched off before the base call, so fields copied by the base are also set with
			// tracking disabled. TrackingOn must remain the final step.
			domainCoarseWoodyDebrisPiece.TrackingOff();

			base.EntityToDomain(entityCoarseWoodyDebrisPiece, domainCoarseWoodyDebrisPiece);

			domainCoarseWoodyDebrisPiece.AtTransectDecayClass = entityCoarseWoodyDebrisPiece.AtTransectDecayClass;
			domainCoarseWoodyDebrisPiece.Depth = entityCoarseWoodyDebrisPiece.Depth;
			domainCoarseWoodyDebrisPiece.DiameterOrHorizontalLength = entityCoarseWoodyDebrisPiece.DiameterOrHorizontalLength;
			domainCoarseWoodyDebrisPiece.EntirePieceDecayClass = entityCoarseWoodyDebrisPiece.EntirePieceDecayClass;
			domainCoarseWoodyDebrisPiece.IsMerchantable = entityCoarseWoodyDebrisPiece.IsMerchantable;
			domainCoarseWoodyDebrisPiece.Length = entityCoarseWoodyDebrisPiece.Length;
			// As in the other direction, the measurement object and its Id are mapped separately.
			domainCoarseWoodyDebrisPiece.PlotMeasurement =
				Mapper.Map<PlotMeasurement>(entityCoarseWoodyDebrisPiece.PlotMeasurement);
			domainCoarseWoodyDebrisPiece.PlotMeasurementId = entityCoarseWoodyDebrisPiece.PlotMeasurementId;
			domainCoarseWoodyDebrisPiece.SequenceNumber = entityCoarseWoodyDebrisPiece.SequenceNumber;
			domainCoarseWoodyDebrisPiece.Shape = entityCoarseWoodyDebrisPiece.Shape;
			domainCoarseWoodyDebrisPiece.SoundWoodPercent = entityCoarseWoodyDebrisPiece.SoundWoodPercent;
			domainCoarseWoodyDebrisPiece.Species = entityCoarseWoodyDebrisPiece.Species;
			domainCoarseWoodyDebrisPiece.TiltAngle = entityCoarseWoodyDebrisPiece.TiltAngle;
			domainCoarseWoodyDebrisPiece.TransectId = entityCoarseWoodyDebrisPiece.TransectId;
			domainCoarseWoodyDebrisPiece.WasLikelyRemoved = entityCoarseWoodyDebrisPiece.WasLikelyRemoved;
			domainCoarseWoodyDebrisPiece.TrackingOn();
		}
	}
}
