/*
 * Command controller for the "Sample Tree" view that sets the labels of its function-key and
 * numeric-key slots.
 */
using SYDAFEN.Common.Domain.Query;
using SYDAFEN.Common.Processor.Commands.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Commands;
using SYDAFEN.Common.Processor.View.Metadata.Commands.Ocular;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventHandler.Menu;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.Controller
{
	public class SiteTreeCommandController : CommandController
    {
		public SiteTreeCommandController(IGlobal global, IDataGlobal dataGlobal)
			: base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
            get
            {
                // Seven function-key slots, none of them labelled.
                return new string[]
                {
                    null, null, null, null, null, null, null
                };
            }
        }

        public override string[] NumericText
        {
            get
            {
                // Twelve numeric slots; only index 4 carries a label.
                return new[]
                {
                    null, null, null, null, "Leading Sp. Calc.", null, null, null, null, null, null, null
                };
            }
        }

		public override string View
        {
            get { return "Sample Tree"; }
        }

    }
}
