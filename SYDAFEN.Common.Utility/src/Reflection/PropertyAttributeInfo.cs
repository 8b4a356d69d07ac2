/*
 * Pairs one property with its custom attributes; PropertiesProvider builds one of these for each
 * public property of a type.
 */
using SYDAFEN.Common.Utility.Configuration;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SYDAFEN.Common.Utility.Reflection
{
    public class PropertyAttributeInfo
    {
        public IEnumerable<Attribute> Attributes { get; set; }
        public PropertyInfo Property { get; set; }
    }
}
