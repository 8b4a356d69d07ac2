using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Reflection {
    /// <summary>
    /// Cache provider for the attributes of a class.
    /// </summary>
    public interface IClassAttributesProvider {
        /// <summary>
        /// Gets the <see cref="Attribute"/> with the specified type.
        /// </summary>
        IEnumerable<Attribute> this[Type type] { get; }
    }
}
