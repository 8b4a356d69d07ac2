/*
 * Contract for building SQL text from a collection of SqlCe parameters plus positional template
 * values.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace SYDAFEN.Common.Data.CRUD.Core
{
    public interface IParameterizedSqlProvider
    {
        string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters);
    }
}
