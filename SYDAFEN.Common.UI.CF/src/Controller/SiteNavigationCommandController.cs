/*
 * Supplies the captions and view title for the site navigation screen. No function captions are
 * set. Numeric captions fill indices 3 through 8 and 10 of a twelve-slot array, leaving indices 0
 * to 2, 9 and 11 null.
 */
using System.Windows.Forms;

using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.Controller.Core;


namespace SYDAFEN.Common.UI.Controller
{
    public class SiteNavigationCommandController : CommandController
    {
        public SiteNavigationCommandController(IGlobal global, IDataGlobal dataGlobal)
            : base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
            get
            {
                // No caption is assigned, so all seven returned entries are null.
                var items = new string[7];

                return items;
            }
        }

        public override string[] NumericText
        {
            get
            {
                var items = new string[12];

                // Index 9 is skipped, so the caption after "GeoRef PDF" sits at index 10.
                items[3] = "Tools";
                items[4] = "Access Pt. GPS";
                items[5] = "Post IPC GPS";
                items[6] = "Tie Point GPS";
                items[7] = "Header";
                items[8] = "GeoRef PDF";
                items[10] = "Access Notes";

                return items;
            }
        }

        public override string View
        {
            get
            {
                return "Site Navigation";
            }
        }
    }
}
