/*
 * Supplies the key captions for the Stump Tally screen; the constructor only forwards the shared
 * global and data objects to CommandController. Function keys F3, F5 and F6 read Add, Switch and
 * Delete, while no numeric key carries caption text.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class StumpTallyCommandController : CommandController
    {
        #region Constructor

        public StumpTallyCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        public override string[] FunctionText => new string[]
        {
            null,     // F1
            null,    // F2
            "Add",   // F3
            null,     // F4
            "Switch", // F5
            "Delete", // F6
            null      // F7
        };

        /// <summary>
        /// Slot 0 holds an empty string where the other twelve slots hold null, so it is the only
        /// numeric slot that is not null.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            string.Empty,          // 0 Species
            null,          // 1 Count Tally
            null,          // 2 Stem Tally
            null,          // 3 Return
            null,          // 4 Return
            null,          // 5 Return
            null,          // 6 Return
            null,          // 7 Return
            null,          // 8 Return
            null,          // 9 Return
            null,          // Enter
            null,          // F4
            null           // F9
        };

        public override string View => "Stump Tally";

        #endregion
    }
}
