/*
 * Fills per-species dimension limits from a five-column row and returns 5, the count it consumed.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class DimensionLimitsQm : IQueryModel
	{
		public float HtDbhRatio { get; set; }
		public int MaxAge { get; set; }
		public float MaxDbh { get; set; }
		public float MaxHt { get; set; }
		public string Species { get; set; }

		public virtual int Map(object[] results)
		{
			int mapper = 0;

			Species = (string)results[mapper++];
			MaxAge = (int)results[mapper++];
			// Unboxed directly, so these three columns must hold boxed floats, not doubles.
			MaxHt = (float)results[mapper++];
			MaxDbh = (float)results[mapper++];
			HtDbhRatio = (float)results[mapper++];

			return mapper;
		}
	}
}
