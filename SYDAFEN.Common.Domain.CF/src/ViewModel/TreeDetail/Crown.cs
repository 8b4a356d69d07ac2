/*
 * Holds a tree crown's length, ratio and total height as a self-tracking view model. Every setter
 * passes the new value through SetNotifiable along with the property's name. GetProxy reads the
 * same values back by that name. The name strings in the setters and in GetProxy's case labels
 * have to match the property names for the two paths to line up.
 */
namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    #region Using Directives

    using SYDAFEN.Common.Utility.BaseClass;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using SYDAFEN.Common.Utility.Tracking;
    using System.Security;
    #endregion

    /// <summary>
    /// Crown
    /// </summary>
    public class Crown : SelfTracking
    {
        #region Member Variables
        /// <summary>
        /// All three values are nullable, so an unmeasured value stays null instead of defaulting
        /// to zero.
        /// </summary>
        private System.Nullable<float> _length;
        private System.Nullable<int> _ratio;
        private System.Nullable<float> _totalHeight;
        #endregion

        #region Properties
        /// <summary>
        /// Length
        /// </summary>
        public System.Nullable<float> Length
        {
            get
            {
                return _length;
            }
            set
            {
                // The string must match the property name exactly, since it is the name
                // SetNotifiable receives for this change.
                SetNotifiable("Length", value, ref _length);
            }
        }

        /// <summary>
        /// Ratio
        /// </summary>
        public System.Nullable<int> Ratio
        {
            get
            {
                return _ratio;
            }
            set
            {
                SetNotifiable("Ratio", value, ref _ratio);
            }
        }

        /// <summary>
        /// TotalHeight
        /// </summary>
        public System.Nullable<float> TotalHeight
        {
            get
            {
                return _totalHeight;
            }
            set
            {
                SetNotifiable("TotalHeight", value, ref _totalHeight);
            }
        }
        #endregion

        #region Proxy Property Mapping
        /// <summary>
        /// Return set data in obj for given property name
        /// </summary>
        /// <param name="obj">the object</param>
        /// <param name="name">the property to get</param>
        /// <returns>value for the property</returns>
        new private static object GetProxy(object obj, string name)
        {
            // A null obj skips the lookup and returns null.
            object proxy = null;
            if (obj != null)
            {
                // The cast throws InvalidCastException if obj is not a Crown.
                var crown = (Crown)obj;
                switch (name)
                {
                    case "Length":
                        // A null Length boxes to a null reference, so a missing value and a null
                        // obj return the same result.
                        proxy = crown.Length;
                        break;
                    case "Ratio":
                        proxy = crown.Ratio;
                        break;
                    case "TotalHeight":
                        proxy = crown.TotalHeight;
                        break;
                    default:
                        // Names other than the three properties are passed to
                        // ProxyData.GetProxyOutOfRange, and proxy stays null after that call
                        // returns.
                        ProxyData.GetProxyOutOfRange(name, crown);
                        break;
                }
            }
            return proxy;
        }
        #endregion
    }
}
