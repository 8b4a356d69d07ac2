/*
 * Labels the keys of the Plot Cluster Vri screen. Unlike the other plot cluster controllers, it
 * fills numeric keys 2 to 6 with edit entries for IPC, North, East, South and West plot info. The
 * constructor only forwards both global objects to CommandController.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterVriCommandController : CommandController
    {
        #region Constructor

        public PlotClusterVriCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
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
        /// The slot index equals the key number, so key 4 maps to the East entry, and every slot
        /// after 6 stays null.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            null,                // 0
            "Navigation",        // 1
            "Edit IPC Plot Info",// 2
            "Edit North Plot Info", // 3
            "Edit East Plot Info", // 4
            "Edit South Plot Info", // 5
            "Edit West Plot Info", // 6,
            null,   // 7
            null,   // 8
            null,   // 9
            null,   // Enter
            null,   // F4
            null    // F9
        };

        public override string View => "Plot Cluster Vri";

        #endregion
    }
}
