/*
 * Describes a view to show: its type, the instance it shows by id and type, the property and
 * control names it refers to, and injector parameters. Control names live in one list, and
 * ControlName is the first entry of that list. This means the single-name and multi-name
 * constructors and setters all write to the same storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View
{
    public class ViewInfo
    {
        /// <summary>
        /// Stays null until a control name or a list of names is assigned.
        /// </summary>
        private List<string> _controlNames;

        public ViewInfo()
        {
            
        }

        /// <summary>
        /// Copies only the first control name, through ControlName, and leaves Parameters unset.
        /// </summary>
        public ViewInfo(ViewInfo viewInfo)
        {
            ControlName = viewInfo.ControlName;
            InstanceId = viewInfo.InstanceId;
            InstanceType = viewInfo.InstanceType;
            Property = viewInfo.Property;
            ViewType = viewInfo.ViewType;
        }

        /// <summary>
        /// Leaves the control name list null and Property unset.
        /// </summary>
        public ViewInfo(Type viewType, Guid? instanceId, Type instanceType)
        {
            InstanceId = instanceId;
            InstanceType = instanceType;
            ViewType = viewType;
        }

        public ViewInfo(Type viewType, Guid instanceId, Type instanceType, string controlName, string property)
        {
            ControlName = controlName;
            InstanceId = instanceId;
            InstanceType = instanceType;
            Property = property;
            ViewType = viewType;
        }

        public ViewInfo(Type viewType, Guid instanceId, Type instanceType, IEnumerable<string> controlNames, string property)
        {
            ViewType = viewType;
            InstanceId = instanceId;
            InstanceType = instanceType;
            ControlNames = controlNames;
            Property = property;
        }

        public string ControlName
        {
            get
            {
                // Returns the first name, or null when no list exists or the list is empty.
                return ControlNames == null ? null : ControlNames.FirstOrDefault();
            }
            set
            {
                // Setting replaces every existing name with this one; a null value still stores a
                // one-entry list holding null.
                if (_controlNames == null)
                {
                    _controlNames = new List<string>();
                }
                else
                {
                    _controlNames.Clear();
                }
                _controlNames.Add(value);
            }
        }

        public IEnumerable<string> ControlNames
        {
            get
            {
                return _controlNames;
            }
            set
            {
                if (value != null)
                {
                    // Takes a copy, so later changes to the caller's sequence do not reach this
                    // object.
                    _controlNames = value.ToList();
                }
                else if (_controlNames != null)
                {
                    // Null empties an existing list instead of dropping it; if no list exists, the
                    // field stays null.
                    _controlNames.Clear();
                }
            }
        }

        public Guid? InstanceId { get; set; }

        public Type InstanceType { get; set; }

        public IEnumerable<InjectorParameter> Parameters { get; set; }

        public string Property { get; set; }

        public Type ViewType { get; set; }
    }
}
