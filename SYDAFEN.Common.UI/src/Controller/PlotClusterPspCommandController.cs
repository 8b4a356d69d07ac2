/*
 * Labels the keys of the Plot Cluster Psp screen through overrides of CommandController. The class
 * keeps no state of its own, and the constructor only hands both global objects to the base. Of
 * all slots, only F5 (Next) and numeric key 1 (Navigation) carry text.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterPspCommandController : CommandController
    {
        #region Constructor

        public PlotClusterPspCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Expression-bodied, so each read yields a fresh seven-element array, one slot each for F1
        /// to F7.
        /// </summary>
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

        public override string View => "Plot Cluster Psp";

        #endregion
    }
}
