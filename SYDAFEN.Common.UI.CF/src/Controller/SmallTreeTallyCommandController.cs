/*
 * Supplies the key labels and view title for a small tree dot tally screen, passing the shared
 * global objects straight to the base CommandController. Each property builds a new array on every
 * read, so a caller that changes the returned array does not affect later reads.
 */
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.Domain.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class SmallTreeTallyCommandController : CommandController
    {
        public SmallTreeTallyCommandController(IGlobal global, IDataGlobal dataGlobal)
            : base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
            get
            {
                // Seven slots in f1 to f7 order, and only f5 and f6 carry text, Next and Prev.
                return new[]
                       	{
                       		null, null,							// f1, f2
                       		null,								// f3
                       		null,								// f4
                       		"Next", "Prev", null				// f5, f6, f7
                       	};
            }
        }

        public override string[] NumericText
        {
            get
            {
                // Thirteen slots in the keypad order marked below, and key 1 alone gets an empty
                // string rather than null.
                return new[]
                       	{
                       		string.Empty, null, null,	/* 1, 2, 3 */
                       		null, null, null,			/* 4, 5, 6 */
                       		null, null, null,			/* 7, 8, 9 */
                       		null, null, null,			/* ., 0, -  */
                       		null						/* Enter */
                       	};
            }
        }

        public override string View
        {
            get { return "Small Tree Dot Tally"; }
        }
    }
}
