/*
 * Indexes every resolved view metadata object two ways: by the view types in its
 * ViewMetadataAttribute entries, and by the table names in its LookupSourceAttribute entries. The
 * constructor reads each object's class attributes through the attributes provider and stamps
 * ViewType and NameOfView onto the instance it registers. It also records each view type's name,
 * so ViewType can search by name. Lookups by type or code name return null when unregistered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public class ViewMetadataProvider : IViewMetadataProvider
    {
        private readonly IDictionary<string, IViewMetadata> _viewCodeNameMappedMetadatas;
        private readonly IDictionary<Type, IViewMetadata> _viewTypeMappedMetadatas;
        private readonly IDictionary<Type, string> _viewTypeMappedNames;

        public ViewMetadataProvider(IClassAttributesProvider provider)
        {
            var list = Injector.ResolveAll<IViewMetadata>().ToList();

            _viewTypeMappedMetadatas = new Dictionary<Type, IViewMetadata>();
            _viewTypeMappedNames = new Dictionary<Type, string>();
            list.ForEach(viewMetadata =>
                provider[viewMetadata.GetType()]
                    .Where(attr => attr is ViewMetadataAttribute)
                    .Cast<ViewMetadataAttribute>()
                    .ForEach(attr =>
                    {
                        // With several attributes each view type after the first gets an instance
                        // of its own, so each keeps its own ViewType and name.
                        var metadata = viewMetadata.ViewType == null ? viewMetadata : (IViewMetadata)Injector.Resolve(viewMetadata.GetType());
                        metadata.ViewType = attr.ViewType;
                        metadata.NameOfView = attr.ViewName;
                        // A view type claimed twice, by the same or different metadata classes,
                        // makes Add throw ArgumentException.
                        _viewTypeMappedMetadatas.Add(attr.ViewType, metadata);
                        _viewTypeMappedNames.Add(attr.ViewType, attr.ViewName);
                    }));

            _viewCodeNameMappedMetadatas = new Dictionary<string, IViewMetadata>();
            // Each table name maps to the instance resolved first, not to any extra instance made
            // for further view types; a repeated table name throws.
            list.ForEach(viewMetadata =>
                provider[viewMetadata.GetType()]
                    .Where(attr => attr is LookupSourceAttribute)
                    .Cast<LookupSourceAttribute>()
                    .ForEach(attr => _viewCodeNameMappedMetadatas.Add(attr.TableName, viewMetadata)));
        }

        public bool IsRegistered(Type type) => _viewTypeMappedMetadatas.ContainsKey(type);

        public bool IsRegistered(string codeName) => _viewCodeNameMappedMetadatas.ContainsKey(codeName);

        public IViewMetadata this[Type type] =>
            IsRegistered(type) ? _viewTypeMappedMetadatas[type] : null;

        public IViewMetadata this[string codeName] =>
            IsRegistered(codeName) ? _viewCodeNameMappedMetadatas[codeName] : null;

        /// <summary>
        /// Scans the names. An unknown name yields a default pair and so a null Type, while two
        /// types with the same name make SingleOrDefault throw InvalidOperationException.
        /// </summary>
        public Type ViewType(string viewName) =>
            _viewTypeMappedNames.SingleOrDefault(kvp => kvp.Value == viewName).Key;
    }
}
