using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map {
    /// <summary>
    /// Mappings are keyed by MapKey; each Converter copies state from a source object onto an
    /// existing target.
    /// </summary>
    public interface IMapping {
        IMapper Mapper { get; set; }
        IDictionary<MapKey, Converter> Mappings { get; }
    }

    /// <summary>
    /// Converter used for converting one object to another.
    /// </summary>
    /// <param name="source">Source object</param>
    /// <param name="target">Target object</param>
    public delegate void Converter(object source, object target);
}
