/*
 * Command controller for the plot cluster view that supplies its label arrays and its view name.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class PlotClusterCommandController : CommandController
    {
        public PlotClusterCommandController(IGlobal global, IDataGlobal dataGlobal)
                : base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
                get 
                {
                    // Each read builds a fresh seven-slot array in which only index 4 holds text;
                    // every other slot is null.
                    var output = new string[7];
                    output[4] = "Next";
                    return output;
                }
        }

        public override string[] NumericText
        {
                get 
                {
                    // Thirteen slots, with only index 1 set and the rest null.
                    var output = new string[13];
                    output[1] = "Navigation";
                    return output;
                }
        }

        public override string View => "Plot Cluster Cmi";
    }
}
