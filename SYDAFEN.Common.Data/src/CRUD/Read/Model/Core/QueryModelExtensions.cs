/*
 * Turns a database DBNull cell into null, so a mapped value can be cast to nullable or reference
 * types.
 */
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public static class QueryModelExtensions
    {
        public static object DbNullable(this object value) => value is DBNull ? null : value;
    }
}
