/*
 * Formats SELECT columns FROM source WHERE condition from the first three parameters, inserted
 * verbatim; the where-id providers pass the condition as "column = id parameter".
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsWhereQueryProvider : ISqlProvider
	{
		#region Constants

		private const string _TEMPLATE = "SELECT {0} FROM {1} WHERE {2}";

		#endregion

		/// <summary>
		/// Fewer than three entries throw; any extra entries are ignored.
		/// </summary>
		public virtual string Sql(params string[] queryTemplateParameters)
		{
            return string.Format(_TEMPLATE, 
				queryTemplateParameters[0], 
				queryTemplateParameters[1],
				queryTemplateParameters[2]);
		}
	}
}
