/*
 * Maps a one-column row into Value, turning a DBNull cell into null before the cast to TValue, and
 * returns 1.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class FieldQm<TValue> : IQueryModel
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
