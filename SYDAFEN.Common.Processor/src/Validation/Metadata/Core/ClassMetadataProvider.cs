/*
 * Indexes every IClassMetadata the injector resolves by its Type, once at construction, so later
 * lookups are plain dictionary reads; callers check IsRegistered before using the indexer.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;


namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ClassMetadataProvider : IClassMetadataProvider
    {
        private readonly IDictionary<Type, IClassMetadata> _classMetadatas;

        public ClassMetadataProvider()
        {
            var classMetadatas = Injector.ResolveAll<IClassMetadata>();

            _classMetadatas = new Dictionary<Type, IClassMetadata>();
            // Dictionary.Add throws if two metadata share a Type.
            classMetadatas.ForEach(metadata => { _classMetadatas.Add(metadata.Type, metadata); });
        }

        public bool IsRegistered(Type type)
        {
            return _classMetadatas.ContainsKey(type);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unregistered type.
        /// </summary>
        public IClassMetadata this[Type type]
        {
            get { return _classMetadatas[type]; }
        }
    }
}
