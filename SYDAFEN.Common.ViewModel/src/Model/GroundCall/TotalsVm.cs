/*
 * Holds live and dead basal area and density and derives totals from them. The four inputs are
 * plain auto-properties with no change notification, and the totals are recomputed on each read.
 * GetProxy reads any of these values by name, returns null for a null object, and passes unknown
 * names to ProxyData.GetProxyOutOfRange.
 */
namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;


    public class TotalsVm : IdSelfTracking
    {
        public int? DeadBasalArea { get; set; }

        public int? DeadDensity { get; set; }

        public int? LiveBasalArea { get; set; }

        public int? LiveDensity { get; set; }

        /// <summary>
        /// A total is null only when both of its parts are null; otherwise a missing part counts as
        /// 0. Example: LiveBasalArea 12 with DeadBasalArea null gives 12, and 12 with 3 gives 15.
        /// TotalDensity below applies the same rule to the density values.
        /// </summary>
        public int? TotalBasalArea => (LiveBasalArea ?? DeadBasalArea) == null ? null : (int?)((LiveBasalArea ?? 0) + (DeadBasalArea ?? 0));

        public int? TotalDensity => (LiveDensity ?? DeadDensity) == null ? null : (int?)((LiveDensity ?? 0) + (DeadDensity ?? 0));

        static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                switch (name)
                {
                    case "Id":
                        result = ((TotalsVm)obj).Id;
                        break;
                    case "DeadBasalArea":
                        result = ((TotalsVm)obj).DeadBasalArea;
                        break;
                    case "DeadDensity":
                        result = ((TotalsVm)obj).DeadDensity;
                        break;
                    case "LiveBasalArea":
                        result = ((TotalsVm)obj).LiveBasalArea;
                        break;
                    case "LiveDensity":
                        result = ((TotalsVm)obj).LiveDensity;
                        break;
                    case "TotalBasalArea":
                        result = ((TotalsVm)obj).TotalBasalArea;
                        break;
                    case "TotalDensity":
                        result = ((TotalsVm)obj).TotalDensity;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, ((TotalsVm)obj));
                        break;
                }
            }

            return result;
        }
    }
}
