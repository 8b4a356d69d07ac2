/*
 * Represents one origin record within a succession history: an origin code, a regeneration code,
 * an optional year, and the owning history held both as an object and as an id. Setters pass the
 * property name and value to the base Set, or to SetObject for the history object. GetProxy maps a
 * name string to the matching property value.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    ///  Tree Cover Origin Entity
    /// </summary>
    [Serializable]
    [EntityMap("TreeCoverOrigin")]
    public class TreeCoverOrigin : IdSelfTracking
    {
        // fields
        private string _origin;
        private string _regeneration;
        private SuccessionHistory _successionHistory;
        private Guid _successionHistoryId;
        private int? _year;

        /// <summary>
        ///Gets or sets the Origin.
        ///
        /// </summary>
        ///  <value>The Origin.</value>
        [EntityMap]
        [LookupSource("VegetativeCoverOrigin")]
        public string Origin
        {
            // The lookup named on this property is VegetativeCoverOrigin, so the lookup key
            // differs from the property name. Regeneration likewise uses VegetativeRegeneration.
            get { return _origin; }
            set { Set("Origin", value, ref _origin); }
        }

        /// <summary>
        ///Gets or sets the Regeneration.
        ///
        /// </summary>
        ///  <value>The Regeneration.</value>
        [EntityMap]
        [LookupSource("VegetativeRegeneration")]
        public string Regeneration
        {
            get { return _regeneration; }
            set { Set("Regeneration", value, ref _regeneration); }
        }

        /// <summary>
        ///Gets or sets the SuccessionHistory.
        ///
        /// </summary>
        ///  <value>The SuccessionHistory.</value>
        public SuccessionHistory SuccessionHistory
        {
            // SuccessionHistory has no EntityMap attribute, and only its id does. Assigning the
            // object leaves SuccessionHistoryId as it was, so both must be set for them to match.
            get { return _successionHistory; }
            set { SetObject("SuccessionHistory", value, ref _successionHistory); }
        }

        /// <summary>
        ///Gets or sets the SuccessionHistoryId.
        ///
        /// </summary>
        ///  <value>The SuccessionHistoryId.</value>
        [EntityMap]
        public Guid SuccessionHistoryId
        {
            get { return _successionHistoryId; }
            set { Set("SuccessionHistoryId", value, ref _successionHistoryId); }
        }

        /// <summary>
        ///Gets or sets the Year.
        ///
        /// </summary>
        ///  <value>The Year.</value>
        [EntityMap]
        public int? Year
        {
            // Year is nullable, so a missing year stays null rather than 0.
            get { return _year; }
            set { Set("Year", value, ref _year); }
        }

        /// <summary>
        /// Returns the value of the property whose name matches exactly, or null when obj is null.
        /// Any other object type makes the cast throw InvalidCastException. The cases follow a
        /// different order from the declarations, which has no effect because each case is matched
        /// by name alone.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retout = null;
            if (obj != null)
            {
                var objTreeCoverOrigin = (TreeCoverOrigin)obj;

                switch (name)
                {
                    case "Id":
                        {
                            retout = objTreeCoverOrigin.Id;
                            break;
                        }

                    case "SuccessionHistory":
                        {
                            retout = objTreeCoverOrigin.SuccessionHistory;
                            break;
                        }

                    case "SuccessionHistoryId":
                        {
                            retout = objTreeCoverOrigin.SuccessionHistoryId;
                            break;
                        }

                    case "Origin":
                        {
                            retout = objTreeCoverOrigin.Origin;
                            break;
                        }

                    case "Regeneration":
                        {
                            retout = objTreeCoverOrigin.Regeneration;
                            break;
                        }

                    case "Year":
                        {
                            retout = objTreeCoverOrigin.Year;
                            break;
                        }

                    default:
                        {
                            // Names with no case, such as "year" in lower case, reach
                            // GetProxyOutOfRange. If that call returns, the method returns null.
                            Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, objTreeCoverOrigin);
                            break;
                        }
                }
            }

            return retout;
        }
    }
}
