/*
 * Tags a class or property with the name of the lookup table its values come from, stored as given
 * in TableName.
 */
using System;

namespace SYDAFEN.Common.Domain.Attributes
{
    [AttributeUsage(AttributeTargets.Class | 
                     AttributeTargets.Property)]
    public class LookupSourceAttribute : Attribute
    {
        public LookupSourceAttribute(string tableName)
        {
            TableName = tableName;
        }
       
        public string TableName { get; set; }
    }
}
