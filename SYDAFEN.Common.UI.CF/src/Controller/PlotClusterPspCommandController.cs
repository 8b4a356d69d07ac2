/*
 * A command controller for the "Plot Cluster Psp" view that supplies its key labels. Of the
 * function keys only one reads "Next", and of the numeric keys only one reads "Navigation".
 */
namespace SYDAFEN.Common.UI.Controller
{
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.Domain.Core;

    public class PlotClusterPspCommandController : CommandController
    {
        public PlotClusterPspCommandController(IGlobal @global, IDataGlobal dataGlobal) : base(@global, dataGlobal) { }

        /// <summary>
        /// Seven entries, one per function key by position. The fifth (index 4) is "Next", and the
        /// null entries carry no text. A new array is built on each read.
        /// </summary>
        public override string[] FunctionText
        {
            get
            {
                return new[]
                {
                    null,
                    null,
                    null,
                    null,
                    "Next",
                    null,
                    null
                };
            }
        }

        /// <summary>
        /// Thirteen entries; only index 1 carries text.
        /// </summary>
        public override string[] NumericText
        {
            get
            {
                return new[]
                {
                    null,
                    "Navigation",
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null
                };
            }
        }

        public override string View
        {
            get { return @"Plot Cluster Psp"; }
        }
    }
}
