using System;

namespace SYDAFEN.Common.ORM.Attribute
{
    /// <summary>
    /// A unique constraint over the named fields of an entity's table; each attribute is one key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class UniqueAttribute : System.Attribute
    {
        public UniqueAttribute(params string[] fieldNames)
        {
            FieldNames = fieldNames;
        }

        public string[] FieldNames { get; private set; }
    }
}
