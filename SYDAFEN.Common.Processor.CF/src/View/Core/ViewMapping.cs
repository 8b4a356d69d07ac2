/*
 * Base for view mappings. Each subclass supplies its key and its control mapping. Both the control
 * mapping and a lookup keyed by control name and then by property name are loaded on first access
 * and cached. The data globals and the PSP and ground-call site-purpose flags are also computed
 * once and kept. DestinationControl and HasMapping search that lookup: first by exact property
 * name, then by a prefix made by dropping the property's last two characters.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.View.Core
{
    public abstract class ViewMapping
    {
        #region Member Variables

        private ControlInfoDictionary _controlMap;
        private IDataGlobal _dataGlobal;
        private bool? _isPsp;
        /// <summary>
        /// This is held separately from _controlMap because LoadMapping calls LoadControlMapping
        /// again, so the subclass loader runs once for each cache.
        /// </summary>
        private Dictionary<string, Dictionary<string, ControlInfo>> _stringMap;
        private bool? _isGroundCall;

        #endregion

        #region Properties

        public abstract ViewMappingKey Key { get; }
        /// <summary>
        /// This may be called twice per instance, once for ControlMapping and once for Mapping.
        /// </summary>
        protected abstract ControlInfoDictionary LoadControlMapping();

        public ControlInfoDictionary ControlMapping
        {
            get { return _controlMap ?? (_controlMap = LoadControlMapping()); }
        }

        protected IDataGlobal DataGlobal
        {
            // Resolved from the injector on first use and then reused.
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        protected bool IsGroundCall
        {
            // The value is computed once and cached, so a later change of site purpose is not
            // reflected.
            get { return (bool)(_isGroundCall ?? (_isGroundCall = DataGlobal.SitePurpose.IsGroundCall())); }
        }

        protected bool IsPsp
        {
            get { return (bool)(_isPsp ?? (_isPsp = DataGlobal.SitePurpose.IsPsp())); }
        }

        public Dictionary<string, Dictionary<string, ControlInfo>> Mapping
        {
            get { return _stringMap ?? (_stringMap = LoadMapping()); }
        }

        #endregion

        #region Methods

        public ControlInfo DestinationControl(ControlInfo controlInfo)
        {
            ControlInfo result = null;
            // An unknown control name gives null.
            if (Mapping.ContainsKey(controlInfo.Name))
            {
                var propertyMap = Mapping[controlInfo.Name];
                if (propertyMap.ContainsKey(controlInfo.Property))
                {
                    result = propertyMap[controlInfo.Property];
                }
                else
                {
                    // handles TagTopControl_0 pulled from controlInfo.Property
                    var search = controlInfo.Property.Substring(0, controlInfo.Property.Length - 2);
                    // When several keys start with the prefix, the first one in dictionary order
                    // wins.
                    var match = Mapping[controlInfo.Name].FirstOrDefault(kvp => kvp.Key.StartsWith(search));
                    // FirstOrDefault gives a default pair with a null key when nothing matches, so
                    // the key is checked instead of the pair.
                    if (!string.IsNullOrEmpty(match.Key))
                    {
                        result = match.Value;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same prefix fallback as DestinationControl, reporting true when any key
        /// matches.
        /// </summary>
        public bool HasMapping(ControlInfo controlInfo)
        {
            var hasMapping = Mapping.ContainsKey(controlInfo.Name);
            if (hasMapping)
            {
                hasMapping = Mapping[controlInfo.Name].ContainsKey(controlInfo.Property);
                if (!hasMapping)
                {
                    // handles TagTopControl_0 pulled from controlInfo.Property
                    var search = controlInfo.Property.Substring(0, controlInfo.Property.Length - 2);
                    // This needs the same two-character minimum as DestinationControl when the
                    // exact property key is missing.
                    hasMapping = Mapping[controlInfo.Name].Keys.Any(key => key.StartsWith(search));
                }
            }
            return hasMapping;
        }

        protected Dictionary<string, Dictionary<string, ControlInfo>> LoadMapping()
        {
            // Builds a fresh control mapping and keeps only its nested string dictionary.
            return LoadControlMapping().StringDictionary;
        }

        #endregion
    }
}
