using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// A single cover category with its percentage, tied to a calibration call by
    /// CalibrationCallId.
    /// </summary>
    [Serializable]
    [EntityMap]
    public class NonVegetatedCover : IdSelfTracking
    {
        private Guid _calibrationCallId;
        private string _category;
        private int? _coverPercent;


        /// <summary>
        /// The navigation property has no change tracking and no EntityMap, so setting it does not
        /// mark the record changed and does not update CalibrationCallId.
        /// </summary>
        public CalibrationCall CalibrationCall { get; set; }

        [EntityMap]
        public Guid CalibrationCallId
        {
            get { return _calibrationCallId; }
            set { Set("CalibrationCallId", value, ref _calibrationCallId); }
        }

        [EntityMap]
        [LookupSource("NonVegetatedCategory")]
        public string Category
        {
            get { return _category; }
            set { Set("Category", value, ref _category); }
        }

        [EntityMap]
        public int? CoverPercent
        {
            get { return _coverPercent; }
            set { Set("CoverPercent", value, ref _coverPercent); }
        }
        #region Contained Class Property Access
        /// This method is used by the merge utility class to access those properties that are 
        /// defined in main or data tier contained classes.
        /// The Name parameter is the name of a property of the contained class.
        /// The primary class used in creating instances of this class must know
        /// how to handle the associated tables.
        private static object GetProxy(Object obj, String name)
            {
                object proxyObj = null;
                if (obj != null)
                {
                    var cast = (NonVegetatedCover) obj;
                    switch (name)
                    {
                        case "Id":
                            proxyObj = cast.Id;
                            break;
                        case "CalibrationCall":
                            proxyObj = cast.CalibrationCall;
                            break;
                        case "CalibrationCallId":
                            proxyObj = cast.CalibrationCallId;
                            break;
                        case "Category":
                            proxyObj = cast.Category;
                            break;
                        case "CoverPercent":
                            proxyObj = cast.CoverPercent;
                            break;

                        default:
                            ProxyData.GetProxyOutOfRange(name,cast);
                            break;
                    }
                }
                return proxyObj;
            }

        #endregion
    }
}
