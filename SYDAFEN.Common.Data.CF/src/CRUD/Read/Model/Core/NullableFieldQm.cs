/*
 * Reads one column of a result row into Value, turning DBNull into null before the cast, and
 * reports one column consumed.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class NullableFieldQm<TValue> : IQueryModel
    {
        public TValue Value { get; set; }

        public virtual int Map(object[] results)
        {
            var i = 0;

            Value = (TValue)results[i++].DbNullable();

            return i;
        }
    }
}
