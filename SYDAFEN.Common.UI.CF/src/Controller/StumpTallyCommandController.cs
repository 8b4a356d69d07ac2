/*
 * Supplies the command bar text for the Stump Tally view by overriding CommandController members.
 * The constructor only forwards its two dependencies to the base.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class StumpTallyCommandController : CommandController
    {
        public StumpTallyCommandController(IGlobal @global, IDataGlobal dataGlobal)
            : base(@global, dataGlobal)
        {
        }

        public override string View
        {
            get { return "Stump Tally"; }
        }

        public override string[] FunctionText
        {
            get
            {
                // Seven positional slots: index 2 is Add, 4 is Switch and 5 is Delete, and the
                // other slots are null.
                return new string[]
					{
						null,
						null,
						"Add",
						null,
						"Switch",
						"Delete",
						null
					};
            }
        }

        public override string[] NumericText
        {
            get
            {
                // Thirteen slots: the first is string.Empty rather than null, and the other twelve
                // are null.
                return new string[]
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
    }
}
