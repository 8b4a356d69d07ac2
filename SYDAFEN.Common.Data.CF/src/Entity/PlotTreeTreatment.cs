/*
 * Represents one tree treatment tied to a succession history, with a nullable percent, a
 * two-character type code and a nullable year. Map fills the fields from a positional result row
 * once the base class has taken its own columns. The two private static proxies read or write
 * properties by name and hand any name they do not list to ProxyData.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
	[EntityAttribute]
	internal class PlotTreeTreatment : EntityData
	{
		/// <summary>
		/// Map does not fill this property, only SuccessionHistoryId; the object is present only
		/// once something assigns it, for example ORM_SetProxy under the name SuccessionHistory.
		/// </summary>
		[ReferenceAttribute]
		public SuccessionHistory SuccessionHistory { get; set; }

		[FieldAttribute(Ordinal = 1)]
		public Guid SuccessionHistoryId { get; set; }

		[FieldAttribute]
		public Int32? TreatmentPercent { get; set; }

		[FieldAttribute(Length = 2)]
		[LookupSource("PlotTreatmentType")]
		public String TreatmentType { get; set; }

		[FieldAttribute]
		public Int32? Year { get; set; }

		public override Int32 Map(Object[] results)
		{
			// base.Map returns the first slot after its own columns. If it returned 3, the four
			// reads below would use slots 3 to 6, and 7 would be returned for the caller to
			// continue from.
			var index = base.Map(results);
			// The key is unboxed directly, so this slot must hold a Guid. The three columns after
			// it go through DbNullable, so a database null arrives as null.
			this.SuccessionHistoryId = (Guid)results[index++];
			this.TreatmentPercent = (Int32?)results[index++].DbNullable();
			this.TreatmentType = (String)results[index++].DbNullable();
			this.Year = (Int32?)results[index++].DbNullable();
			return index;
		}

		private static object ORM_GetProxy(object obj, string name)
		{
			object value = null;

			if (obj != null)
			{
				var entity = (PlotTreeTreatment)obj;

				switch (name)
				{
					case "Id":
						value = entity.Id;
						break;
					case "SuccessionHistory":
						value = entity.SuccessionHistory;
						break;
					case "SuccessionHistoryId":
						value = entity.SuccessionHistoryId;
						break;
					case "TreatmentPercent":
						value = entity.TreatmentPercent;
						break;
					case "TreatmentType":
						value = entity.TreatmentType;
						break;
					case "Year":
						value = entity.Year;
						break;
					default:
						ProxyData.GetProxyOutOfRange(name, entity);
						break;
				}
			}

			return value;
		}

		private static PlotTreeTreatment ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
		{
			// A null obj yields a new entity, so this method both creates and updates. Pairs are
			// applied in sequence, and a repeated name keeps its last value.
			var entity = (obj != null) ? (PlotTreeTreatment)obj : new PlotTreeTreatment();

			nameValues.ForEach(nameValue =>
			{
				switch (nameValue.Name)
				{
					case "Id":
						entity.Id = (Guid)nameValue.Value;
						break;
					case "SuccessionHistory":
						entity.SuccessionHistory = (SuccessionHistory)nameValue.Value;
						break;
					case "SuccessionHistoryId":
						entity.SuccessionHistoryId = (Guid)nameValue.Value;
						break;
					case "TreatmentPercent":
						entity.TreatmentPercent = (Int32?)nameValue.Value;
						break;
					case "TreatmentType":
						entity.TreatmentType = (String)nameValue.Value;
						break;
					case "Year":
						entity.Year = (Int32?)nameValue.Value;
						break;
					default:
						ProxyData.SetProxyOutOfRange(nameValue, entity);
						break;
				}
			});

			return entity;
		}
	}
}
