/*
 * Supplies the key captions for the Walk Thru List screen by overriding CommandController; the
 * constructor only forwards the shared global and data objects. Its arrays match
 * SmallTreeTallyCommandController slot for slot, with only F5 and F6 labelled Next and Prev.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class WalkThruCommandController : CommandController
    {
        #region Constructor

        public WalkThruCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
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
            "Prev", // F6
            null    // F7
        };

        /// <summary>
        /// Slot 0 is an empty string rather than null, and the remaining twelve slots are null.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            string.Empty, // 0 Species
            null,   // 1 Code Tally
            null,   // 2 Buckle Tally
            null,   // 3 Return
            null,   // 4 Return
            null,   // 5 Return
            null,   // 6 Return
            null,   // 7 Return
            null,   // 8 Return
            null,   // 9 Return
            null,   // Enter
            null,   // F4
            null    // F9
        };

        /// <summary>
        /// Only the View text separates this controller from the small tree tally controller.
        /// </summary>
        public override string View => "Walk Thru List";

        #endregion
    }
}
