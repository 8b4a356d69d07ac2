/*
 * Persistable record of one tree loss indicator, linked to a tree measurement by id. Map loads
 * thirteen scalar fields from a positional result row after the base fields. It reads the Ordinal
 * 1 to 5 fields first, then the other [Field] properties in declaration order. A new field
 * therefore needs a column at the matching position.
 */
using System;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
	class TreeLossIndicator : EntityData 
	{
	    [Field(Length = 10, Ordinal = 4)]
		public String Code{ get; set; }

		[Field(Length = 10)]
		public String Form{ get; set; }

		[Field]
		public String FormSeverityImpact{ get; set; }

		[Field(Ordinal = 5)]
		public Int32? Frequency{ get; set; }

		[Field]
		public Single? IndicatorWidth{ get; set; }

		[Field(Ordinal = 2)]
		public Single? LocationFrom{ get; set; }

		[Field(Ordinal = 3)]
		public Single? LocationTo{ get; set; }

		[Field(Length = 10)]
		public String Scar{ get; set; }

		[Field]
		public Int32? StemsBelowDbh{ get; set; }

		[Field(Length = 10)]
		public String StemScar{ get; set; }

		[Field(Length = 10)]
		public String StemScarSeverity{ get; set; }

		[Field(Length = 10)]
		public String TreeLossIndicatorLocation{ get; set; }

		[Reference]
		public TreeMeasurement TreeMeasurement{ get; set; }

		[Field(Ordinal = 1)]
		public Guid TreeMeasurementId{ get; set; }

		#region EntityData Members

		public override int Map(params object[] results)
		{
			var s = base.Map(results);

			// Only TreeMeasurementId is cast without DbNullable; the other twelve values,
			// including the Single? and Int32? numbers, go through it. Starting at n from
			// base.Map, this returns n + 13.
			TreeMeasurementId = (Guid)results[s++];
			LocationFrom = (Single?)results[s++].DbNullable();
			LocationTo = (Single?)results[s++].DbNullable();
			Code = (String)results[s++].DbNullable();
			Frequency = (Int32?)results[s++].DbNullable();
			Form = (String)results[s++].DbNullable();
			FormSeverityImpact = (String)results[s++].DbNullable();
			IndicatorWidth = (Single?)results[s++].DbNullable();
			Scar = (String)results[s++].DbNullable();
			StemsBelowDbh = (Int32?)results[s++].DbNullable();
			StemScar = (String)results[s++].DbNullable();
			StemScarSeverity = (String)results[s++].DbNullable();
			TreeLossIndicatorLocation = (String)results[s++].DbNullable();

			return s;
		}

		#endregion
    }
}
