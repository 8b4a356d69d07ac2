/*
 * Fills a site access note from a row after the commented base has mapped its leading columns.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class AccessNoteQm : CommentedQueryModel
	{
		public float? OdometerIncrement { get; set; }
		public float? OdometerReading { get; set; }
		public int SequenceNumber { get; set; }
		public Guid SiteId { get; set; }

		public override int Map(object[] results)
		{
			// Four columns follow the base's index, so the return is that index plus 4. The two
			// odometer values are nullable floats.
			var mapper = base.Map(results);

			SiteId = (Guid)results[mapper++];
			SequenceNumber = (int)results[mapper++];
			OdometerReading = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			OdometerIncrement = (float?)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
