/*
 * Abstract IMapping base; subclasses supply converters keyed by type pair, and Mapper assigns
 * itself to Mapper.
 */
#region Declares

using System.Collections.Generic;

#endregion

namespace SYDAFEN.Common.Utility.Map
{
    public abstract class ObjectMapping : IMapping
    {
        public abstract IDictionary<MapKey, Converter> Mappings { get; }

        public virtual IMapper Mapper { get; set; }
    }
}
