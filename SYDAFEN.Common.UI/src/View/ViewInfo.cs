/*
 * Describes a place in the UI: the view type, the instance it shows (id and type), one or more
 * control names, a property, and injector parameters. ControlName is a single-name view over
 * ControlNames. Setting ControlName replaces the whole list, so the copy constructor carries over
 * only the first control name. It also does not copy Parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View
{
    public class ViewInfo
    {
        #region Instance Point Members
        /// <summary>
        /// Null until a name is assigned; ControlName then returns null.
        /// </summary>
        private List<string> _controlNames;
        #endregion

        #region Constructors
        public ViewInfo()
        {
        }

        public ViewInfo(ViewInfo viewInfo)
        {
            ControlName = viewInfo.ControlName;
            InstanceId = viewInfo.InstanceId;
            InstanceType = viewInfo.InstanceType;
            Property = viewInfo.Property;
            ViewType = viewInfo.ViewType;
        }

        /// <summary>
        /// Sets no control names, so ControlName and ControlNames stay null.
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
        #endregion

        #region Public properties
        /// <summary>
        /// Returns the first name, or null when there are no names.
        /// </summary>
        public string ControlName
        {
            get
            {
                if (ControlNames == null) return null;
                return ControlNames.FirstOrDefault();
            }
            // Replaces the list with exactly this value, even when it is null. For example,
            // setting null gives a one-element list holding null.
            set
            {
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

        /// <summary>
        /// The setter copies the sequence, so later changes to the caller's collection are not
        /// seen. Setting null clears an existing list instead of removing it, so the getter then
        /// returns an empty sequence rather than null.
        /// </summary>
        public IEnumerable<string> ControlNames
        {
            get => _controlNames;
            set
            {
                if (value != null) _controlNames = value.ToList();
                else _controlNames?.Clear();
            }
        }

        public Guid? InstanceId { get; set; }

        public Type InstanceType { get; set; }

        public IEnumerable<InjectorParameter> Parameters { get; set; }

        public string Property { get; set; }

        public Type ViewType { get; set; }
        #endregion
    }
}
