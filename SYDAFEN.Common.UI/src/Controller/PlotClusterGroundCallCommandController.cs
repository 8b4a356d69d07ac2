/*
 * Supplies the key captions for the Plot Cluster Ground Call screen, the same captions the Cmi and
 * Psp plot cluster controllers use: F5 reads Next and numeric key 1 reads Navigation. The
 * constructor passes the global and data objects straight to CommandController.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterGroundCallCommandController : CommandController
    {
        #region Constructor

        public PlotClusterGroundCallCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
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
            "Next", // F5
            null,   // F6
            null    // F7
        };

        /// <summary>
        /// Slots run 0 to 9, then Enter, F4 and F9, so the array has thirteen entries.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            null,         // 0 Plot
            "Navigation", // 1 Plot
            null,         // 2
            null,         // 3
            null,         // 4
            null,         // 5
            null,         // 6
            null,         // 7
            null,         // 8
            null,         // 9
            null,         // Enter
            null,         // F4
            null          // F9
        };

        /// <summary>
        /// The View text differs from the Cmi and Psp controllers, while both caption arrays match
        /// theirs.
        /// </summary>
        public override string View => "Plot Cluster Ground Call";

        #endregion
    }
}
