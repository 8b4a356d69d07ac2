/*
 * Converts transects between domain and entity forms in both directions, building on
 * CommentedMapping, whose base step runs before the transect's own fields are copied. Only scalar
 * values move here: azimuth, length, the observed lengths per category, the transect type and the
 * site visit id. No related objects are mapped. Loading happens with tracking switched off.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	using Core;
	using SYDAFEN.Common.Utility.Map;
	using System.Collections.Generic;
	using Utility.Exceptions;
	using Common.Domain.Data;

	internal class TransectMapping : CommentedMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{new MapKey(typeof (Transect), typeof (Common.Data.Entity.Transect)), DomainToEntity},
							{
								new MapKey(typeof (Common.Data.Entity.Transect), typeof (Transect)), EntityToDomain
							}
						};
			}
		}

		public void DomainToEntity(object domain, object entity)
		{
			var d = (Transect)domain;
			var e = (Common.Data.Entity.Transect)entity;

			base.DomainToEntity(d, e);

			e.Azimuth = d.Azimuth;
			e.Length = d.Length;
			e.CwdObservedLength = d.CwdObservedLength;
			e.SubstrateObservedLength = d.SubstrateObservedLength;
			e.SiteVisitId = d.SiteVisitId;
			e.RangeObservedLength = d.RangeObservedLength;
			e.SwdObservedLength = d.SwdObservedLength;
			e.TransectType = d.TransectType;
		}

		public void EntityToDomain(object entity, object domain)
		{
			var e = (Common.Data.Entity.Transect)entity;
			var d = (Transect)domain;

			d.TrackingOff();

			base.EntityToDomain(e, d);
            
			// The assignments are independent of each other, so their order can differ from the
			// save path without changing the result.
			d.Azimuth = e.Azimuth;
			d.Length = e.Length;
			d.CwdObservedLength = e.CwdObservedLength;
			d.RangeObservedLength = e.RangeObservedLength;
			d.SubstrateObservedLength = e.SubstrateObservedLength;
			d.SiteVisitId = e.SiteVisitId;
			d.SwdObservedLength = e.SwdObservedLength;
			d.TransectType = e.TransectType;

			d.TrackingOn();

		}
	}
}
