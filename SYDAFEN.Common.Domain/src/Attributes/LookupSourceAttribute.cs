/*
 * Tags a class or property with a table name, which the constructor stores unchanged in the
 * settable TableName.
 */
using System;

namespace SYDAFEN.Common.Domain.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class LookupSourceAttribute : Attribute
    {
        public LookupSourceAttribute(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; set; }
    }
}
