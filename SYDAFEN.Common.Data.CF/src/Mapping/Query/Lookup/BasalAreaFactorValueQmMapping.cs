/*
 * Maps basal area factor query models to domain lookup values and registers only that direction,
 * so no converter back to the query model is offered here.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
	internal class BasalAreaFactorValueQmMapping : IdQueryModelMapping
	{
		public override IDictionary<MapKey, Converter> Mappings 
		{
			get 
			{
				IDictionary<MapKey, Converter> lItems = new Dictionary<MapKey, Converter>(new MapKeyComparer());
				lItems.Add
				(
					new MapKey(typeof(BasalAreaFactorValueQm), typeof(BasalAreaFactorValue)), 
					new Converter(QueryModelToDomain)
				);
				return lItems;
			}
		}
	
		/// <summary>
		/// Copies the id and five lookup fields straight across. A field added to
		/// BasalAreaFactorValue has to be copied here as well, or this mapping leaves it unset.
		/// </summary>
		public override void QueryModelToDomain(object queryModel, object domain)
		{
			BasalAreaFactorValueQm lBafValueQm = (BasalAreaFactorValueQm)queryModel;
			BasalAreaFactorValue lBafValue = (BasalAreaFactorValue)domain;
			
			lBafValue.Id = lBafValueQm.Id;
			lBafValue.Band = lBafValueQm.Band;
			lBafValue.BafDisplay = lBafValueQm.BafDisplay;
			lBafValue.BafValue = lBafValueQm.BafValue;
			lBafValue.PlotRadiusFactorToCenter = lBafValueQm.PlotRadiusFactorToCenter;
			lBafValue.PlotRadiusFactorToFace = lBafValueQm.PlotRadiusFactorToFace;
		
			
		}
	}
}
