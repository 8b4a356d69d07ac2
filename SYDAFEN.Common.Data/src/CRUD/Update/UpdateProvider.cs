/*
 * Fills UPDATE {0} SET {1} WHERE {2}; from the first three template arguments. The caller must
 * already have rendered them as table, assignments and condition.
 */
namespace SYDAFEN.Common.Data.CRUD.Update
{
    using SYDAFEN.Common.Data.CRUD.Core;

	public class UpdateProvider : ISqlProvider
	{
        static private readonly string _Template = "UPDATE {0} SET {1} WHERE {2};";

		public virtual string Sql(params string[] queryTemplateParameters)
		{
            return string.Format(_Template, queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]);
        }
	}
}
