/*
 * Holds one tree treatment row for a SuccessionHistory, linked by SuccessionHistoryId, with a
 * treatment type, a percentage and a year. Map loads it from a positional result row after the
 * base class columns, and the static ORM_GetProxy and ORM_SetProxy methods read and write its
 * properties by name for the ORM.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
	internal class PlotTreeTreatment : EntityData
	{
		#region Properties
		[Reference]
		public SuccessionHistory SuccessionHistory { get; set; }

		[Field(Ordinal = 1)]
		public Guid SuccessionHistoryId { get; set; }

		[Field]
        public int? TreatmentPercent { get; set; }

        [LookupSource("PlotTreatmentType")]
		[Field(Length = 2)]
		public string TreatmentType { get; set; }

        [Field]
		public int? Year { get; set; }
		#endregion

		#region Mapper
		/// <summary>
		/// Consumes four columns after those taken by base.Map and returns the next free index.
		/// Only the key is read; the SuccessionHistory reference is left untouched.
		/// </summary>
		public override int Map(object[] results)
		{
			var i = base.Map(results);
			SuccessionHistoryId = (Guid)results[i++];
            TreatmentPercent = (int?)results[i++].DbNullable();
            TreatmentType = (string)results[i++].DbNullable();
			Year = (int?)results[i++].DbNullable();
			return i;
		}
		#endregion

		#region ProxyData
		static object ORM_GetProxy(object obj, string name)
		{
			object value = null;
			if (obj != null)
			{
				var thisObj = (PlotTreeTreatment)obj;
				switch (name)
				{
					case nameof(Id): value = thisObj.Id; break;
					case nameof(SuccessionHistory): value = thisObj.SuccessionHistory; break;
					case nameof(SuccessionHistoryId): value = thisObj.SuccessionHistoryId; break;
					case nameof(TreatmentPercent): value = thisObj.TreatmentPercent; break;
					case nameof(TreatmentType): value = thisObj.TreatmentType; break;
					case nameof(Year): value = thisObj.Year; break;
					default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
				}
			}
			return value;
		}

		/// <summary>
		/// Writes into obj when one is given, otherwise into a new instance. The pairs are applied
		/// in sequence, so a repeated name keeps its last value, and the entity is returned so a
		/// caller that passed null gets the created object.
		/// </summary>
		static PlotTreeTreatment ORM_SetProxy(
			object obj,
			IEnumerable<NameValue> nameValues)
		{
			var entity = obj != null ?
					(PlotTreeTreatment)obj :
					new PlotTreeTreatment();
			nameValues.ForEach(
				nameValue =>
				{
					switch (nameValue.Name)
					{
						// A null value for Id or SuccessionHistoryId throws when unboxed to Guid,
						// while a null for the int? and string fields is stored as null.
						case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
						case nameof(SuccessionHistory): entity.SuccessionHistory = (SuccessionHistory)nameValue.Value; break;
						case nameof(SuccessionHistoryId): entity.SuccessionHistoryId = (Guid)nameValue.Value; break;
						case nameof(TreatmentPercent): entity.TreatmentPercent = (int?)nameValue.Value; break;
						case nameof(TreatmentType): entity.TreatmentType = (string)nameValue.Value; break;
						case nameof(Year): entity.Year = (int?)nameValue.Value; break;
						default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
					}
				});
			return entity;
		}
        #endregion
    }
}
