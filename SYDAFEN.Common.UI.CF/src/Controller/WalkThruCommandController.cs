/*
 * Command controller for the walk-through list view. It labels two function slots Next and Prev
 * and leaves every numeric slot without a label, using an empty string in the first and null in
 * the rest.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class WalkThruCommandController : CommandController
    {
        /// <summary>
        /// Uses the base constructor that stores the services, so Title is not given the default
        /// set by the parameterless base constructor.
        /// </summary>
        public WalkThruCommandController(IGlobal global, IDataGlobal dataGlobal)
            : base(global, dataGlobal) { }

        public override string[] FunctionText
        {
            get
            {
                // Seven slots, where index 4 is Next, index 5 is Prev and the rest are null; a new
                // array is built on each read.
                return new[]
                           {
                               null, null, null, null,
                               "Next", "Prev", null
                           };
            }
        }

        public override string[] NumericText
        {
            get
            {
                // Thirteen entries, where index 0 is an empty string rather than the null used in
                // the other twelve.
                return new[]
                           {
                               string.Empty, 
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
                               null, 
                               null
                           };
            }
        }

        public override string View { get { return "Walk Thru List"; } }
    }
}
