using System;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    /// <summary>
    /// Class Metadata provider
    /// </summary>
    public interface IClassMetadataProvider
    {  
        /// <summary>
        ///     Retrieve the metadata for the specified type
        /// </summary>
         IClassMetadata this[Type type] { get; }

        /// <summary>
        /// Determines if the specified type is registered
        /// </summary>
        bool IsRegistered(Type type);
    }
}
