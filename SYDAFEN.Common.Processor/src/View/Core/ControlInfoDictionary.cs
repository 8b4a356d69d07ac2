/*
 * Maps source controls to destination controls. StringDictionary builds a fresh name-then-property
 * view on every read. The base dictionary compares keys by reference, so two distinct keys with
 * the same Name and Property can both sit here, but then the inner Add throws ArgumentException; a
 * null Property throws as well.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ControlInfoDictionary : Dictionary<ControlInfo, ControlInfo>
    {
        public Dictionary<string, Dictionary<string, ControlInfo>> StringDictionary
        {
            get
            {
                var exposedDictionary = new Dictionary<string, Dictionary<string, ControlInfo>>();
                this.ForEach(controlInfo =>
                {
                    var key = controlInfo.Key;
                    if (!exposedDictionary.ContainsKey(key.Name))
                    {
                        exposedDictionary.Add(key.Name, new Dictionary<string, ControlInfo>());
                    }

                    exposedDictionary[key.Name].Add(key.Property, controlInfo.Value);
                });

                return exposedDictionary;
            }
        }
    }
}
