/*
 * Reads a row's Id from slot 0 and returns 1, the index where a subclass's Map carries on.
 */
using System;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class IdQueryModel : IQueryModel
    {
        public Guid Id { get; set; }

        public virtual int Map(object[] results)
        {
            int index = 0;
            Id = (Guid)results[index++];
            return index;
        }
    }
}
