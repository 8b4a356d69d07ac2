/*
 * Holds one boundary reading tied to a site visit: an integer azimuth, a float distance, and the
 * owning SiteVisit as both an object reference and a Guid key. Each setter hands the new value and
 * the property name to the base class Set or SetObject instead of writing the field directly.
 * GetProxy reads any listed property back by its name as a boxed object.
 */
#region

using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("PolygonBoundary")]
    public class PolygonBoundary : IdSelfTracking
    {
        #region Fields

        /// <summary>
        /// Non-nullable, so a new instance reads 0 until it is assigned; the setter checks no
        /// range.
        /// </summary>
        private int _azimuth;
        private float _ipcToBoundaryDistance;
        private SiteVisit _siteVisit;
        private Guid _siteVisitId;

        #endregion

        #region Properties

        [EntityMap]
        public int Azimuth
        {
            get => _azimuth;
            set => Set(nameof(Azimuth), value, ref _azimuth);
        }

        [EntityMap]
        public float IpcToBoundaryDistance
        {
            get => _ipcToBoundaryDistance;
            set => Set(nameof(IpcToBoundaryDistance), value, ref _ipcToBoundaryDistance);
        }

        /// <summary>
        /// Not marked EntityMap, unlike SiteVisitId, and setting one does not change the other, so
        /// callers must keep the reference and the key in step.
        /// </summary>
        public SiteVisit SiteVisit
        {
            get => _siteVisit;
            set => SetObject(nameof(SiteVisit), value, ref _siteVisit);
        }

        [EntityMap]
        public Guid SiteVisitId
        {
            get => _siteVisitId;
            set => Set(nameof(SiteVisitId), value, ref _siteVisitId);
        }

        #endregion

        /// <summary>
        /// A null obj gives null. An unknown name goes to ProxyData.GetProxyOutOfRange, and if that
        /// call returns, ret is still null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (PolygonBoundary) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "Azimuth":
                        ret = val.Azimuth;
                        break;
                    case "IpcToBoundaryDistance":
                        ret = val.IpcToBoundaryDistance;
                        break;
                    case "SiteVisit":
                        ret = val.SiteVisit;
                        break;
                    case "SiteVisitId":
                        ret = val.SiteVisitId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            return ret;
        }
    }
}
