/*
 * Base for a mapping from one view's controls to another's, identified by Key. Subclasses supply
 * the pairs through LoadControlMapping. ControlMapping and Mapping each cache their own result,
 * and LoadMapping calls the loader again rather than reusing ControlMapping. DestinationControl
 * and HasMapping look a control up by name, then by exact property, then by property prefix.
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
        private ControlInfoDictionary _controlMap;
        private IDataGlobal _dataGlobal;
        private bool? _isPsp, _isGroundCall;
        private Dictionary<string, Dictionary<string, ControlInfo>> _stringMap;

        public abstract ViewMappingKey Key { get; }

        protected abstract ControlInfoDictionary LoadControlMapping();

        public ControlInfoDictionary ControlMapping => _controlMap ?? (_controlMap = LoadControlMapping());

        protected IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        /// <summary>
        /// Read from the data global once and cached for this instance, so later changes to the
        /// site purpose are not seen.
        /// </summary>
        protected bool IsGroundCall => _isGroundCall ?? (_isGroundCall = DataGlobal.SitePurpose.IsGroundCall()).Value;

        protected bool IsPsp => _isPsp ?? (_isPsp = DataGlobal.SitePurpose.IsPsp()).Value;

        public Dictionary<string, Dictionary<string, ControlInfo>> Mapping => _stringMap ?? (_stringMap = LoadMapping());

        public ControlInfo DestinationControl(ControlInfo controlInfo)
        {
            ControlInfo result = null;
            // The result stays null when the name is unmapped or no property matches.
            if (Mapping.ContainsKey(controlInfo.Name))
            {
                var controls = Mapping[controlInfo.Name];
                if (controls.ContainsKey(controlInfo.Property))
                {
                    result = controls[controlInfo.Property];
                }
                else
                {
                    // For example "Dbh:0" gives "Dbh", which matches a key such as "Dbh:1"; a
                    // property shorter than two characters throws ArgumentOutOfRangeException.
                    var search = controlInfo.Property.Substring(0, controlInfo.Property.Length - 2); //get rid of the :0
                    // FirstOrDefault takes the first mapped property that starts with the
                    // prefix.
                    var match = Mapping[controlInfo.Name].FirstOrDefault(kvp => kvp.Key.StartsWith(search));
                    // With no match FirstOrDefault yields a default pair whose Key is null, hence
                    // this test.
                    if (!string.IsNullOrEmpty(match.Key))
                    {
                        result = match.Value;
                    }
                }
            }

            return result;
        }

        public bool HasMapping(ControlInfo controlInfo)
        {
            var result = Mapping.ContainsKey(controlInfo.Name);
            if (result)
            {
                // Follows the same lookup order as DestinationControl: name, then exact property,
                // then prefix.
                result = Mapping[controlInfo.Name].ContainsKey(controlInfo.Property);
                if (!result)
                {
                    var search = controlInfo.Property.Substring(0, controlInfo.Property.Length - 2); //get rid of the :0
                    // Uses Any, so several prefix matches count as mapped here, and
                    // DestinationControl takes the first of them.
                    result = Mapping[controlInfo.Name].Keys.Any(key => key.StartsWith(search));
                }
            }

            return result;
        }

        protected Dictionary<string, Dictionary<string, ControlInfo>> LoadMapping() =>
            LoadControlMapping().StringDictionary;
    }
}
