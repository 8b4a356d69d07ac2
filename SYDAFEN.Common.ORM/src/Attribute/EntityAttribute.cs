using System;

namespace SYDAFEN.Common.ORM.Attribute
{
    /// <summary>
    /// Marks a class as an entity: a table of the same name, made by SqlCeDataStore.AddType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityAttribute : System.Attribute
    {
    }
}
