using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Reflection {
    /// <summary>
    /// Provider for the properties of a class.
    /// </summary>
    public interface IPropertiesProvider {
        /// <summary>
        /// Gets the <see cref="PropertyAttributeInfo"/> with the specified type.
        /// </summary>
        /// <value></value>
        IEnumerable<PropertyAttributeInfo> this[Type type] { get; }
    }
}
