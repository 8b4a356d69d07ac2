/*
 * Holds one tree loss indicator row, reading its columns by position after the base model's
 * columns and returning the next index.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
	public class TreeLossIndicatorVmQm : IdQueryModel
	{
		public string Code { get; set; }
		public int? Frequency { get; set; }

		public float? LocationFrom { get; set; }
		public float? LocationTo { get; set; }
		public string TreeLossIndicatorLocation { get; set; }
		public Guid TreeMeasurementId { get; set; }

		public override int Map(object[] results)
		{
			var i = base.Map(results);
			TreeMeasurementId = (Guid) results[i++];
			// Unboxing to float? succeeds only for a boxed float or null, so these columns must
			// come back as single precision, not double.
			LocationFrom = (float?) results[i++].DbNullable();
			LocationTo = (float?) results[i++].DbNullable();
			Code = (string) results[i++].DbNullable();
			Frequency = (int?) results[i++].DbNullable();
			TreeLossIndicatorLocation = (string) results[i++].DbNullable();
			return i;
		}
	}
}
