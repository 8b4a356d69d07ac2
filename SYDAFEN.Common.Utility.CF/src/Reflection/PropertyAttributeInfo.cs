/*
 * Holds a property's reflection info together with a sequence of attributes, as two settable
 * properties with no checks.
 */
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
