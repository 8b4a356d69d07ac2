/*
 * Maps a one-column row into Value, with DBNull becoming null before the cast to TValue, and
 * returns 1 as the columns consumed.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class NullableFieldQm<TValue> : IQueryModel
    {
        public TValue Value { get; set; }

        public virtual int Map(object[] results)
        {
            int index = 0;

            Value = (TValue) results[index++].DbNullable();

            return index;
        }
    }
}
