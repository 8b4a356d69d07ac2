/*
 * Builds an INSERT statement for the table named in the first template argument. Column names come
 * from each parameter's SourceColumn, and the placeholders are @ plus that same name.
 */
namespace SYDAFEN.Common.Data.CRUD.Create
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlServerCe;
	using SYDAFEN.Common.Data.CRUD.Core;
	
	public class CreateProvider : IParameterizedSqlProvider
	{
		private const string _TEMPLATE = "INSERT INTO {0} ({1}) VALUES({2})";

        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
		{
            // The parameters are materialized once, so both Select passes read them in the same
            // order. For example, columns A and B give (A, B) VALUES(@A, @B).
            var queryParameters = parameters.ToArray();

            return string.Format(
                                    _TEMPLATE, 
                                    queryTemplateParameters[0],
                                    string.Join(", ", queryParameters.Select(parameter => parameter.SourceColumn).ToArray()),
                                    string.Join(", ", queryParameters.Select(parameter => string.Concat("@", parameter.SourceColumn)).ToArray())
                                );
		}
	}
}
