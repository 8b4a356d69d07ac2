/*
 * Reads the first column of a row as a non-null Guid Id and returns 1, the position where derived
 * models start their own columns.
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

            Id = (Guid) results[index++];

            return index;
        }
    }
}
