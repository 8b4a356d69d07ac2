/*
 * Combines a VRI header model and a site navigation model and resolves proxy keys across both.
 * GetProxy asks the header first and asks the navigation model only when the header reports the
 * key not found. The static GetProxyFoundIn records which model answered.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class GcHeaderNavVm : IdSelfTracking
    {
        const string _HEADER = "HEADER";
        const string _SITE_NAV = "SITENAV";

        public GcHeaderNavVm()
        {
            VriHeaderVm = new VriHeaderVm();
            SiteNavigationVm = new SiteNavigationVm();
        }

        /// <summary>
        /// Shared by every instance. Each GetProxy call resets it, then sets it to "HEADER" or
        /// "SITENAV", or leaves it empty.
        /// </summary>
        public static string GetProxyFoundIn { get; set; }

        /// <summary>
        /// Both child models must be non-null; the constructor creates them.
        /// </summary>
        public bool MustSave => VriHeaderVm.MustSave ||
                                SiteNavigationVm.MustSave;

        public SiteNavigationVm SiteNavigationVm { get; set; }
        public VriHeaderVm VriHeaderVm { get; set; }

        static object GetProxy(object obj, string name)
        {
            var rValue = (GcHeaderNavVm) obj;
            GetProxyFoundIn = string.Empty;
            object objectToReturn = null;
            // If either child is null, the method returns null and does not report the key as out
            // of range.
            if (rValue != null && rValue.VriHeaderVm != null && rValue.SiteNavigationVm != null)
            {
                if (rValue.VriHeaderVm != null)
                {
                    objectToReturn = rValue.VriHeaderVm.Get(name);
                    // In this static method, GetProxyNotFound is read from the VriHeaderVm type,
                    // right after Get.
                    GetProxyFoundIn = VriHeaderVm.GetProxyNotFound ? string.Empty : _HEADER;
                }

                if (GetProxyFoundIn == string.Empty && rValue.SiteNavigationVm != null)
                {
                    objectToReturn = rValue.SiteNavigationVm.Get(name);
                    GetProxyFoundIn = SiteNavigationVm.GetProxyNotFound ? string.Empty : _SITE_NAV;
                }

                if (GetProxyFoundIn == string.Empty)
                    ProxyData.GetProxyOutOfRange(name, "GCHeaderNavVm");
            }
            return objectToReturn;
        }
    }
}
