/*
 * Defines a key that pairs a source view name with a target view name, and a dictionary keyed by
 * ControlInfo that can be regrouped by control name. StringDictionary builds a new two-level
 * dictionary on every read, mapping each key's Name and then its Property to the stored value.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ViewMappingKey
    {
        #region Constructors

        /// <summary>
        /// Leaves FromView and ToView null until they are set.
        /// </summary>
        public ViewMappingKey()
        { }

        public ViewMappingKey(string fromView, string toView)
        {
            FromView = fromView;
            ToView = toView;
        }

        #endregion

        #region Properties

        public string FromView { get; set; }
        public string ToView { get; set; }

        #endregion
    }
    

    public class ControlInfoDictionary : Dictionary<ControlInfo, ControlInfo>
    {
        #region Properties
        public Dictionary<string, Dictionary<string, ControlInfo>> StringDictionary
        {
            get
            {
                // The outer and inner dictionaries are new on each read, but the ControlInfo
                // values are the same objects held here.
                var exposedDictionary = new Dictionary<string, Dictionary<string, ControlInfo>>();
                this.ForEach(controlInfo =>
                {
                    var controlKey = controlInfo.Key;
                    if (!exposedDictionary.ContainsKey(controlKey.Name))
                    {
                        exposedDictionary.Add(controlKey.Name, new Dictionary<string, ControlInfo>());
                    }
                    // If two entries share both Name and Property, this Add throws
                    // ArgumentException. For example, two distinct key objects that both carry
                    // name "Grid" and property "Width" would collide here.
                    exposedDictionary[controlKey.Name].Add(controlKey.Property, controlInfo.Value);
                });
                return exposedDictionary;
            }
        }        
        #endregion

        
    }
}
