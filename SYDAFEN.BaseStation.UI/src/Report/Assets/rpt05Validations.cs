/*
 * Binds ReportClass to the embedded validations report: the getters return fixed resource names
 * and the setters discard any value assigned.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace SYDAFEN.BaseStation.UI.Report.Assets {
    /// <summary>
    /// Typed wrapper over the embedded validation errors and quality assurance report, made by Cachedrpt05Validations.
    /// </summary>
    public class rpt05Validations : ReportClass {
        
        public rpt05Validations() {
        }
        
        public override string ResourceName {
            get {
                return "rpt05Validations.rpt";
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
                return "SYDAFEN.BaseStation.UI.Report.Assets.rpt05Validations.rpt";
            }
            set {
            }
        }
    }
}
