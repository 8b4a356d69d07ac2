/*
 * Combines a header view model and a site navigation view model in one object. MustSave is true
 * when either part must save. GetProxy looks a property name up in the header first, then in
 * navigation, and records in GetProxyFoundIn where it was found.
 */
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class GcHeaderNavVm : IdSelfTracking
    {
        private const string _HEADER = "HEADER";
        private const string _SITE_NAV = "SITENAV";

        public GcHeaderNavVm()
        {
            VriHeaderVm = new VriHeaderVm();
            SiteNavigationVm = new SiteNavigationVm();
        }

        /// <summary>
        /// Because this is static, all instances share it. It holds the outcome of the latest
        /// GetProxy call: "HEADER", "SITENAV" or empty.
        /// </summary>
        public static string GetProxyFoundIn { get; set; }

        public bool MustSave { get { return (VriHeaderVm.MustSave || SiteNavigationVm.MustSave); } }

        public SiteNavigationVm SiteNavigationVm { get; set; }

        public VriHeaderVm VriHeaderVm { get; set; }

        private static object GetProxy(object obj, string name)
        {
            var gcNavHeader = (GcHeaderNavVm)obj; 
            GetProxyFoundIn = "";
            object returnValue = null;

            if ((gcNavHeader != null) && (gcNavHeader.VriHeaderVm != null) &&
                (gcNavHeader.SiteNavigationVm != null))
            {
                if (gcNavHeader.VriHeaderVm != null)
                {
                    returnValue = gcNavHeader.VriHeaderVm.Get(name);
                    GetProxyFoundIn = (VriHeaderVm.GetProxyNotFound) ? "" : _HEADER;
                }

                if ((GetProxyFoundIn == "") && (gcNavHeader.SiteNavigationVm != null))
                {
                    returnValue = gcNavHeader.SiteNavigationVm.Get(name);
                    GetProxyFoundIn = (SiteNavigationVm.GetProxyNotFound) ? "" : _SITE_NAV;
                }

                // The name was found in neither part: the out-of-range handler is told the name,
                // and the value from the navigation Get is still returned.
                if (GetProxyFoundIn == "")
                {
                    ProxyData.GetProxyOutOfRange(name, "GCHeaderNavVm");
                }
            }

            return returnValue;
        }
    }
}
