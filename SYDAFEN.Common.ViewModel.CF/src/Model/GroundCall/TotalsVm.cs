/*
 * Holds live and dead basal-area and density figures and derives their totals. It also offers a
 * lookup that returns any of those values by property name. Each total is null only when both of
 * its parts are null.
 */
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    /// <summary>
    /// Aggregates the results of the GroundCallMatrix
    /// </summary>
    public class TotalsVm : IdSelfTracking
    {
        public int? DeadBasalArea { get; set; }

        public int? DeadDensity { get; set; }

        public int? LiveBasalArea { get; set; }

        public int? LiveDensity { get; set; }

        public int? TotalBasalArea
        {
            get
            {
                // Adds live and dead basal area and counts a missing side as 0. For example, live
                // 12 with dead null gives 12, live 12 with dead 3 gives 15, and both null gives
                // null rather than 0.
                return (LiveBasalArea == null && DeadBasalArea == null)
                    ? default(int?)
                    : (LiveBasalArea ?? 0) + (DeadBasalArea ?? 0);
            }
        }

        public int? TotalDensity
        {
            get
            {
               // Follows the same rule as the basal-area total, so a row with no density entered
               // reads as blank rather than zero.
               return (LiveDensity == null && DeadDensity == null)
                   ? default(int?)
                   : (LiveDensity ?? 0) + (DeadDensity ?? 0);
            }
        }

        private static object GetProxy(object obj, string name)
        {
            // A null object or an unknown name returns null; an unknown name is first passed to
            // ProxyData.GetProxyOutOfRange, and an object of another type throws at the cast.
            object value = null;
            if (obj != null)
            {
                var model = (TotalsVm)obj;
                switch (name)
                {
                    case "Id": value = model.Id; break;
                    case "DeadBasalArea": value = model.DeadBasalArea; break;
                    case "DeadDensity": value = model.DeadDensity; break;
                    case "LiveBasalArea": value = model.LiveBasalArea; break;
                    case "LiveDensity": value = model.LiveDensity; break;
                    case "TotalBasalArea": value = model.TotalBasalArea; break;
                    case "TotalDensity": value = model.TotalDensity; break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, model);
                        break;
                }
            }
            return value;
        }
    }
}
