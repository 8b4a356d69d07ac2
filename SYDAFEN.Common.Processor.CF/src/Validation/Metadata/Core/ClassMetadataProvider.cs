/*
 * Collects every class metadata registered with the injector into a dictionary keyed by its Type,
 * once at construction. Callers can then ask whether a type has metadata and fetch it by type. The
 * file also declares IdSelfTrackedValidationMetadata, a validation-metadata subclass whose
 * protected constructor only passes the class type to its base.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

using CoreMetadata = SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    using Domain = SYDAFEN.Common.Domain;

    public class IdSelfTrackedValidationMetadata : ValidationMetadata
    {
        #region Constructors

        protected IdSelfTrackedValidationMetadata(Type classType)
            : base(classType)
        {
        }

        #endregion Constructors
    }

    public class ClassMetadataProvider : IClassMetadataProvider
    {
        #region Fields

        private readonly IDictionary<Type, Domain.Metadata.Core.IClassMetadata> _classMetadatas;

        #endregion Fields

        #region Constructors

        public ClassMetadataProvider()
        {
            var classMetadatas = Utility.DependencyInjection.Injector.ResolveAll<Domain.Metadata.Core.IClassMetadata>();
            _classMetadatas = new Dictionary<Type, Domain.Metadata.Core.IClassMetadata>();
            // Dictionary.Add throws ArgumentException if two registered metadata report the same
            // Type, so the constructor fails on duplicates.
            classMetadatas.ForEach(metadata => _classMetadatas.Add(metadata.Type, metadata));
        }

        #endregion Constructors

        #region IClassMetadataProvider Methods

        public bool IsRegistered(Type type)
        {
            return _classMetadatas.ContainsKey(type);
        }

        #endregion IClassMetadataProvider Methods

        #region Properties

        public Domain.Metadata.Core.IClassMetadata this[Type type]
        {
            // Throws KeyNotFoundException for an unregistered type; IsRegistered lets callers
            // check first.
            get { return _classMetadatas[type]; }
        }

        #endregion Properties

    }
}
