/*
 * Fills a basal area factor model from one row of values, read in a fixed column order, and
 * reports how many columns it consumed.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class BasalAreaFactorValueQm : IQueryModel
	{
		public string BafDisplay { get; set; }
		public float BafValue { get; set; }
		public string Band { get; set; }
		public string HotKey { get; set; }
		public int Id { get; set; }
		public string PlotRadiusFactorToCenter { get; set; }
		public string PlotRadiusFactorToFace { get; set; }
		public int? Sort { get; set; }

		/// <summary>
		/// Reads eight columns, indexes 0 to 7, and returns 8. Id and BafValue are unboxed
		/// straight, so their boxed values must be exactly int and float.
		/// </summary>
		public virtual int Map(object[] results)
		{
			int mapper = 0;

			Id = (int)results[mapper++];
			BafValue = (float)results[mapper++];
			BafDisplay = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotRadiusFactorToCenter = (string)results[mapper++];
			PlotRadiusFactorToFace = (string)results[mapper++];
			Band = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
