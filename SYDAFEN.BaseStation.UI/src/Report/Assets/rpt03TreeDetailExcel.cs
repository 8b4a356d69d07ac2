/*
 * Binds ReportClass to one embedded tree detail Excel report: the getters return fixed resource
 * names and the setters discard any value assigned.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace SYDAFEN.BaseStation.UI.Report.Assets {
    /// <summary>
    /// Typed wrapper over the embedded tree detail Excel (small) report, made by Cachedrpt03TreeDetailExcel.
    /// </summary>
    public class rpt03TreeDetailExcel : ReportClass {
        
        public rpt03TreeDetailExcel() {
        }
        
        public override string ResourceName {
            get {
                return "rpt03TreeDetailExcel.rpt";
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
                return "SYDAFEN.BaseStation.UI.Report.Assets.rpt03TreeDetailExcel.rpt";
            }
            set {
            }
        }
    }
}
