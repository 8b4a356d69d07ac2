/*
 * Supplies the soft-key captions and view title for the plot cluster ground call screen. Of seven
 * function slots only index 4 gets a caption ("Next"), and of thirteen numeric slots only index 1
 * does ("Navigation"); every other slot is null.
 */
using System.Windows.Forms;

using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.Controller.Core;


namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterGroundCallCommandController : CommandController
    {
        public PlotClusterGroundCallCommandController(IGlobal global, IDataGlobal dataGlobal)
            : base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
            get
            {
                // Each read of the property builds a new array, so a caller that changes the
                // returned array does not affect later reads.
                var items = new string[7];

                items[4] = "Next";

                return items;
            }
        }

        public override string[] NumericText
        {
            get
            {
                var items = new string[13];

                items[1] = "Navigation";

                return items;
            }
        }

        public override string View
        {
            get
            {
                return "Plot Cluster Ground Call";
            }
        }
    }
}
