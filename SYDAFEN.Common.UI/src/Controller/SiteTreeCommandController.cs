/*
 * Labels the keys of the screen whose View text is Sample Tree; the constructor only passes the
 * global objects on to CommandController. Every function key is null, and only numeric key 4
 * carries a caption.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class SiteTreeCommandController : CommandController
    {
        #region Constructor

        public SiteTreeCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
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
        /// Twelve slots ending at F4, with no F9 slot. Index 4 holds Leading Sp. Calc., the same
        /// text TreeDetailsListCommandController puts on key 4 when SitePurpose is not ground call.
        /// </summary>
        public override string[] NumericText => new string[]
        {
            null,         // 0 Site
            null,         // 1 Travel Node
            null,         // 2
            null,         // 3
            "Leading Sp. Calc.", // 4
            null,         // 5
            null,         // 6
            null,         // 7
            null,         // 8 Site
            null,         // 9
            null,         // Enter
            null          // F4
        };

        public override string View => "Sample Tree";

        #endregion
    }
}
