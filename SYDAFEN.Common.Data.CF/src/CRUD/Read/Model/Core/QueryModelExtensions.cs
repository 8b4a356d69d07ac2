/*
 * Turns the DBNull marker that database reads return for empty columns into a plain null, leaving
 * other values untouched.
 */
using System;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public static class QueryModelExtensions
    {
        public static Object DbNullable(this Object value)
        {
            if (value is DBNull)
            {
                return null;
            }

            return value;
        }
    }
}
