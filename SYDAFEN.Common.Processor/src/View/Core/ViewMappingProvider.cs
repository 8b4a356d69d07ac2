/*
 * Holds every registered view mapping, keyed by source and destination view names. The dictionary
 * is built on first access from all ViewMapping instances the injector resolves. Clear drops it,
 * so the next lookup rebuilds it.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ViewMappingProvider : IViewMappingProvider
    {
        private IDictionary<ViewMappingKey, ViewMapping> _mappings;
        private IDictionary<ViewMappingKey, ViewMapping> Mappings
        {
            get
            {
                if (_mappings == null)
                {
                    LoadMappings();
                }

                return _mappings;
            }
        }

        private void LoadMappings()
        {
            _mappings = new Dictionary<ViewMappingKey, ViewMapping>(new ViewMappingKeyComparer());
            // Two mappings with the same FromView and ToView make Add throw ArgumentException.
            Injector.ResolveAll<ViewMapping>().ForEach(mapping => _mappings.Add(mapping.Key, mapping));
        }

        public void Clear() => _mappings = null;

        public bool IsRegistered(ViewMappingKey key) => Mappings.ContainsKey(key);

        public bool IsRegistered(string fromView, string toView) =>
            IsRegistered(new ViewMappingKey {FromView = fromView, ToView = toView});

        /// <summary>
        /// An unregistered key throws KeyNotFoundException, so check IsRegistered first.
        /// </summary>
        public ViewMapping this[ViewMappingKey key] => Mappings[key];

        public ViewMapping Mapping(string fromView, string toView) =>
            this[new ViewMappingKey {FromView = fromView, ToView = toView}];
    }
}
