/*
 * Builds a parameterized SQL Server CE INSERT statement, taking the table name from the first
 * template argument and both the column list and the @-prefixed value placeholders from each
 * parameter's SourceColumn.
 */
namespace SYDAFEN.Common.Data.CRUD.Create
{
    using SYDAFEN.Common.Data.CRUD.Core;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.Linq;

    public class CreateProvider :
        IParameterizedSqlProvider
    {
        private const String _TEMPLATE = "INSERT INTO {0} ({1}) VALUES({2})";
        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // Materialized once, because the parameters are enumerated twice below.
            var queryParameters = parameters.ToArray();
            // For example, table "Person" with SourceColumns Name and Age gives "INSERT INTO
            // Person (Name, Age) VALUES(@Name, @Age)"; an empty template-argument array throws
            // IndexOutOfRangeException.
            var template = string.Format(_TEMPLATE, queryTemplateParameters[0], string.Join(", ", queryParameters.Select(parameter => { return parameter.SourceColumn; }).ToArray()), string.Join(", ", queryParameters.Select(parameter => { return "@" + parameter.SourceColumn; }).ToArray())); 
            return template;
        }
    }
}
