/*
 * Formats a filtered, ordered SELECT from four strings: the columns, the source, the WHERE
 * condition and the ORDER BY list, each inserted verbatim.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	public class AllRecordsWhereOrderedQueryProvider : ISqlProvider
	{
		#region Constants

		private const string _TEMPLATE = "SELECT {0} FROM {1} WHERE {2} ORDER BY {3}";

		#endregion

		/// <summary>
		/// Needs at least four entries, and fewer throw IndexOutOfRangeException.
		/// </summary>
		public virtual string Sql(params string[] queryTemplateParameters)
		{
			return string.Format(_TEMPLATE,
				queryTemplateParameters[0],
				queryTemplateParameters[1],
				queryTemplateParameters[2],
				queryTemplateParameters[3]);
		}
	}
}
