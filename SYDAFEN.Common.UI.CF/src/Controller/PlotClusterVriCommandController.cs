/*
 * Supplies the key labels and view name for the Plot Cluster Vri screen to the CommandController
 * base. Numeric keys 1 to 6 get labels, function key 4 reads "Next", and every other slot stays
 * null.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterVriCommandController : CommandController
    {
		public PlotClusterVriCommandController(IGlobal global, IDataGlobal dataGlobal)
			: base(global, dataGlobal)
        {
        }

        public override string[] NumericText
        {
            get
            {
                // Each read builds a new 13-slot array, and the array index is the key number.
                // Slots 0 and 7 to 12 stay null, so those keys have no label.
                string[] ret = new string[13];
                ret[1] = "Navigation";
                ret[2] = "Edit IPC Plot Info";
                ret[3] = "Edit North Plot Info";
                ret[4] = "Edit East Plot Info";
                ret[5] = "Edit South Plot Info";
                ret[6] = "Edit West Plot Info";
                return ret;
            }
        }

        public override string[] FunctionText
        {
            get
            {
                string[] ret = new string[7];
                ret[4] = "Next";
                return ret;
            }
        }

        public override string View
        {
            get
            {
                return "Plot Cluster Vri"; 
            }
        }
    }
}
