/*
 * Formats SELECT columns FROM source ORDER BY list from the first three parameters, inserted
 * verbatim and without quoting.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	public class OrderedQueryProvider : ISqlProvider
	{
		#region Constants

		private const string _TEMPLATE = "SELECT {0} FROM {1} ORDER BY {2}";

		#endregion

		/// <summary>
		/// Fewer than three entries throw IndexOutOfRangeException; any extra entries are ignored.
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
