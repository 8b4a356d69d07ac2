/*
 * Abstract mapping that exposes its converters keyed by source and target type, together with a
 * settable mapper.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    public abstract class ObjectMapping : IMapping
    {
        public abstract IDictionary<MapKey, Converter> Mappings { get; }

        public virtual IMapper Mapper { get; set; }
    }
}
