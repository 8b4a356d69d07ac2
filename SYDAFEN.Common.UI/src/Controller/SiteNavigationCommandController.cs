/*
 * Supplies the captions for the Site Navigation screen by overriding CommandController properties,
 * with a constructor that only forwards the shared objects. No function key is labelled. The
 * numeric keys carry the tools, GPS, header, PDF and notes entries.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class SiteNavigationCommandController : CommandController
    {
        #region Constructor

        public SiteNavigationCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        public override string[] FunctionText => new string[]
        {
            null,   // F1
            null,   // F2
            null,   // F3
            null,   // F4
            null,   // F5
            null,   // F6
            null    // F7
        };

        /// <summary>
        /// This array has twelve slots and ends at F4 with no F9 slot. The notes caption sits in
        /// the Enter slot rather than on a digit.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            null,            // 0 Site
            null,            // 1 Travel Node
            null,            // 2
            "Tools",         // 3
            "Access Pt. GPS",// 4
            "Post IPC GPS",  // 5
            "Tie Point GPS", // 6
            "Header",        // 7
            "GeoRef PDF",    // 8 Site
            null,            // 9
            "Access Notes",  // Enter
            null             // F4
        };

        public override string View => "Site Navigation";

        #endregion
    }
}
