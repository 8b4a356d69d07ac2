/*
 * Gives the Plot Cluster Cmi screen its key captions by overriding three CommandController
 * properties. The constructor only forwards the shared global and data objects to the base. Each
 * array labels keys by position, and a null slot carries no text.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterCommandController : CommandController
    {
        #region Constructor

        public PlotClusterCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only F5, the fifth slot, has a caption. Because the property is expression-bodied, a new
        /// array is built on every read.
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

        /// <summary>
        /// Of the thirteen numeric slots, only key 1 is labelled.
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

        public override string View => "Plot Cluster Cmi";

        #endregion
    }
}
