/*
 * Builds a TaggingSectorNumber range condition and uses it to select the tree measurements that
 * fall within that sector range.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
	public static class QuerySectorWhereClause
	{
		/// <summary>
		/// Cases traced: (3,3) gives "= 3"; (3,7) gives "&gt;= 3 AND &lt;= 7"; (3,null) gives
		/// "&gt;= 3", because null == 3 is false; (null,7) gives "is null OR &lt;= 7", which
		/// includes rows with a null sector; (null,null) gives "1=1", which matches every row.
		/// </summary>
		public static string ClauseText(int? startSector, int? endSector)
		{
			if (startSector.HasValue || endSector.HasValue)
			{
				if (startSector.HasValue)
				{
					return (endSector == startSector)
						? $"TM.TaggingSectorNumber = {startSector}"
						: endSector.HasValue
							? $"TM.TaggingSectorNumber >= {startSector} AND TM.TaggingSectorNumber <= {endSector}"
							: $"TM.TaggingSectorNumber >= {startSector}";
				}
				return $"TM.TaggingSectorNumber is null OR TM.TaggingSectorNumber <= {endSector}";
			}
			return "1=1";
		}
	}
	internal class PagingTreeDetailsQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			int? startTree = null;
			int? endTree = null;
			// A null entry leaves that bound open; text that is not numeric makes int.Parse throw.
			if (queryTemplateParameters[0] != null)
				startTree = int.Parse(queryTemplateParameters[0]);
			if (queryTemplateParameters[1] != null)
				endTree = int.Parse(queryTemplateParameters[1]);

			string whereClause = QuerySectorWhereClause.ClauseText(startTree, endTree);
			return base.Sql(AllTreeDetailsQp.TreeFields, "TreeMeasurement AS TM", whereClause);
		}
	}
}
