/*
 * Declares a mapping set keyed by MapKey, each entry a Converter from source into target, together
 * with the mapper that uses them.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    public enum SqlOperationMode : byte
    {
        Required,
        Try,
        Never,
    }

	public interface IMapping
    {
        IMapper Mapper { get; set; }
        IDictionary<MapKey, Converter> Mappings { get; }
    }

    public interface IUseDestinationTypeMap
    {
        bool HasTypes(Type source, Type destination);
    }
}
