/*
 * Holds one string Value whose setter passes the property name and new value to the inherited Set.
 * The static GetProxy reads a property by its name from an object cast to StringObject.
 */
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.Domain.ViewModel.Utility
{
    /// <summary>
    /// Simple class to represent a string object. Does not contain any logic to prevent duplication.
    /// </summary>
    public class StringObject : SelfTracking
    {
        string _value;
        public string Value { get { return _value; } set { Set(nameof(Value), value, ref _value); } }
        /// <summary>
        /// Returns null when obj is null, name is null, or name is anything but "Value". A non-null
        /// obj of another type throws InvalidCastException at the cast.
        /// </summary>
        protected static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                StringObject item = (StringObject)obj;
                string key = name; string propertyName = key;
                if (key != null)
                    if (propertyName == "Value")
                    {
                        result = item.Value;
                    }
            }
            return result;
        }

        public StringObject()
        {
            IsPlaceHolder = true;
        }
    }
}
