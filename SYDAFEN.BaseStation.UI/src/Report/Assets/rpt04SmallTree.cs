/*
 * Binds ReportClass to the embedded small tree report: its getters return fixed resource names,
 * and its setters discard any value assigned.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace SYDAFEN.BaseStation.UI.Report.Assets {
    /// <summary>
    /// Typed wrapper over the embedded small tree report, made by Cachedrpt04SmallTree.
    /// </summary>
    public class rpt04SmallTree : ReportClass {
        
        public rpt04SmallTree() {
        }
        
        public override string ResourceName {
            get {
                return "rpt04SmallTree.rpt";
            }
            set {
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// The resource name qualified by the assets namespace, paired with ResourceName above.
        /// </summary>
        public override string FullResourceName {
            get {
                return "SYDAFEN.BaseStation.UI.Report.Assets.rpt04SmallTree.rpt";
            }
            set {
            }
        }
    }
}
