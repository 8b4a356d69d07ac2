using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.Domain.ViewModel.Utility
{
    /// <summary>
    /// Simple class to represent a string object. Does not contain any logic to prevent duplication.
    /// </summary>
    public class SelectableStringObject : StringObject
    {

        bool _selected;

        /// <summary>
        /// Indicates whether or not this item is selected
        /// </summary>
        public bool Selected { get { return _selected; } set { Set(nameof(Selected), value, ref _selected); } }

        /// <summary>
        /// Hides the base accessor, so which version runs depends on the declared type used at the
        /// call site.
        /// </summary>
        protected new static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                // The cast throws if the object is not a SelectableStringObject, even when only
                // "Value" is asked for.
                SelectableStringObject item = (SelectableStringObject)obj;
                string propertyName = name;
                if (propertyName != null)
                {
                    // Unknown names fall through and leave the result null.
                    switch (propertyName)
                    {
                        case "Value":
                            result = item.Value;
                            break;
                        case "Selected":
                            // Selected comes back boxed as a bool, never null for a known item.
                            result = item.Selected;
                            break;
                    }
                }
            }
            return result;
        }

        public SelectableStringObject()
        {
        }
    }
}
