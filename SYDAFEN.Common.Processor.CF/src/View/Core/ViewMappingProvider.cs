/*
 * Serves view mappings keyed by a from-view and to-view pair. On first use it loads every
 * ViewMapping registered with the injector into a dictionary whose key equality comes from
 * ViewMappingKeyComparer. The string overloads build a key and look it up in that same dictionary.
 * Clear drops the dictionary so that the next lookup reloads it.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Data;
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
            // Dictionary.Add throws on a duplicate key, so two registered mappings with equal keys
            // make the load fail.
            Injector.ResolveAll<ViewMapping>().ForEach(mapping => _mappings.Add(mapping.Key, mapping));
        }

        #region IViewMappingProvider Members

        public void Clear()
        {
            // Nothing is reloaded here; the reload happens the next time Mappings is read.
            _mappings = null;
        }

        public bool IsRegistered(ViewMappingKey key)
        {
            var isRegistered = Mappings.ContainsKey(key);
            return isRegistered;
        }

        public bool IsRegistered(string fromView, string toView)
        {
            var key = new ViewMappingKey
                          {
                              FromView = fromView,
                              ToView = toView
                          };
            return IsRegistered(key);
        }

        /// <summary>
        /// The indexer throws for an unregistered pair, so use IsRegistered first when the pair may
        /// be absent.
        /// </summary>
        public ViewMapping this[ViewMappingKey key] { get { return Mappings[key]; } }

        public ViewMapping Mapping(string fromView, string toView)
        {
            var key = new ViewMappingKey
                          {
                              FromView = fromView,
                              ToView = toView
                          };
            return this[key];
        }

        #endregion
    }
}
