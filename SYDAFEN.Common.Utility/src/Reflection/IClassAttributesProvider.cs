/*
 * Returns the attributes on a class, looked up by its Type.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Reflection
{
    public interface IClassAttributesProvider
    {
        IEnumerable<Attribute> this[Type type] { get; }
    }
}
