/*
 * Converts trees between domain and entity forms in both directions. Each converter runs the
 * shared EntityMapping step first, then copies the aging, volume-factor, number and planted
 * values. It maps the owning Plot through Mapper alongside its PlotId. The domain side is filled
 * with tracking switched off.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	using Core;
	using SYDAFEN.Common.Utility.Map;
	using System.Collections.Generic;
	using Utility.Exceptions;
	using Common.Domain.Data;

	internal class TreeMapping : EntityMapping
	{
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{new MapKey(typeof (Tree), typeof (Common.Data.Entity.Tree)), DomainToEntity},
							{new MapKey(typeof (Common.Data.Entity.Tree), typeof (Tree)), EntityToDomain}
						};
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
			var d = (Tree)domain;
			var e = (Common.Data.Entity.Tree)entity;

			base.DomainToEntity(d, e);

			e.WasAged = d.WasAged;
			e.IsNetVolumeAdjustmentFactorTree = d.IsNetVolumeAdjustmentFactorTree;
			e.Number = d.Number;
			e.Plot = Mapper.Map<Common.Data.Entity.Plot>(d.Plot);
			e.PlotId = d.PlotId;
			e.IsPlanted = d.IsPlanted;
        }

        public void EntityToDomain(object entity, object domain)
        {

			var e = (Common.Data.Entity.Tree)entity;
			var d = (Tree)domain;

			d.TrackingOff();

			base.EntityToDomain(e, d);
            
			d.WasAged = e.WasAged;
			d.IsNetVolumeAdjustmentFactorTree = e.IsNetVolumeAdjustmentFactorTree;
			d.Number = e.Number;
			// Plot is mapped as a whole object, so loading a tree also converts its plot through
			// the mapping Mapper holds for Plot.
			d.Plot = Mapper.Map<Plot>(e.Plot);
			d.PlotId = e.PlotId;
			d.IsPlanted = e.IsPlanted;

			d.TrackingOn();

		}
    }
}
