/*
 * Returns property and attribute info for a Type through an indexer.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Reflection
{
    public interface IPropertiesProvider
    {
        IEnumerable<PropertyAttributeInfo> this[Type type] { get; }
    }
}
