/*
 * Adds the described runtime Type to the base class metadata.
 */
using System;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
    public interface IClassMetadata : IBaseClassMetadata
    {
        Type Type { get; }
    }
}
