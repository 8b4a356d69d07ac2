/*
 * Formats SELECT columns FROM source from the first two parameters, with no filter and no order.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	public class QueryProvider : ISqlProvider
	{
		#region Constants

		private const string _TEMPLATE = "SELECT {0} FROM {1}";

		#endregion

		/// <summary>
		/// Needs two entries; any entry after the second is ignored.
		/// </summary>
		public virtual string Sql(params string[] queryTemplateParameters)
		{
			return string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1]);
		}
	}
}
