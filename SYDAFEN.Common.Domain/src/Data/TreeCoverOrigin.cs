/*
 * Holds one tree-cover origin entry belonging to a SuccessionHistory: lookup-coded origin and
 * regeneration strings and an optional year. The parent is referenced twice, as the
 * SuccessionHistory object set through SetObject and as the SuccessionHistoryId key set through
 * Set. Neither setter updates the other. GetProxy reads any of these by name.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("TreeCoverOrigin")]
    public class TreeCoverOrigin : IdSelfTracking
    {
        #region Local Variables

        private string _origin;
        private string _regeneration;
        private SuccessionHistory _successionHistory;
        private Guid _successionHistoryId;
        /// <summary>
        /// Nullable, so an unrecorded year is null rather than zero; no range is checked here.
        /// </summary>
        private int? _year;

        #endregion

        #region Public Properties

        [EntityMap]
        [LookupSource("VegetativeCoverOrigin")]
        public string Origin
        {
            get { return _origin; }
            set { Set("Origin", value, ref _origin); }
        }

        [EntityMap]
        [LookupSource("VegetativeRegeneration")]
        public string Regeneration
        {
            get { return _regeneration; }
            set { Set("Regeneration", value, ref _regeneration); }
        }

        /// <summary>
        /// Unlike the navigation properties on SurfaceSubstrate, this parent link passes through
        /// SetObject like the other values.
        /// </summary>
        public SuccessionHistory SuccessionHistory
        {
            get { return _successionHistory; }
            set { SetObject("SuccessionHistory", value, ref _successionHistory); }
        }

        [EntityMap]
        public Guid SuccessionHistoryId
        {
            get { return _successionHistoryId; }
            set { Set("SuccessionHistoryId", value, ref _successionHistoryId); }
        }

        [EntityMap]
        public int? Year
        {
            get { return _year; }
            set { Set("Year", value, ref _year); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the named property's value, read through its getter, or null when obj is null.
        /// obj must be a TreeCoverOrigin or the cast throws InvalidCastException. Unrecognised
        /// names go to ProxyData.GetProxyOutOfRange, and returnVal stays null if that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {
                var e = (TreeCoverOrigin)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = e.Id;
                        break;
                    case "SuccessionHistory":
                        returnVal = e.SuccessionHistory;
                        break;
                    case "SuccessionHistoryId":
                        returnVal = e.SuccessionHistoryId;
                        break;
                    case "Origin":
                        returnVal = e.Origin;
                        break;
                    case "Regeneration":
                        returnVal = e.Regeneration;
                        break;
                    case "Year":
                        returnVal = e.Year;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, e);
                        break;
                }
            }

            return returnVal;
        }

        #endregion
    }
}
