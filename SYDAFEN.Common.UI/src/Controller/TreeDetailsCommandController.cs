/*
 * Supplies the key labels for the Tree Details command form. The function labels are fixed, while
 * the numeric labels are rebuilt on each read from the current tree, plot and site purpose.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Controller
{
    public class TreeDetailsCommandController : Core.CommandController
    {
        public TreeDetailsCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        public override string[] FunctionText
        {
            get
            {
                // There are thirteen slots, and a null slot carries no label.
                return new[]
                {
                    null,
                    null,
                    null,
                    null,
                    "Next Section",
                    "Detail View",
                    null,
                    null,
                    "Prev Tree",
                    "Next Tree",
                    null,
                    null,
                    null
                };
            }
        }

        public override string[] NumericText
        {
            get
            {
                // Because && binds tighter than ||, the form is read-only when no tree is shown,
                // or when only site trees are shown and this tree is one. For example,
                // OnlyShowSiteTrees true with IsSiteTree false leaves Insert and Delete available.
                var isReadOnly = _Global.TreeDetail == null || _Global.OnlyShowSiteTrees && _Global.TreeDetail.IsSiteTree;
                // This is false when there is no tree detail, and the short-circuit keeps the plot
                // cluster lookup from running on null.
                var isVariableRadius = _Global.TreeDetail != null &&
                    _Global.GetPlotCluster(_Global.TreeDetail.PlotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose), _Global.TreePlotNumber).IsVariableRadius;
                return new[]
                {
                    _Global.TreeDetail == null || _Global.TreeDetail.IsReadOnly || _Global.OnlyShowSiteTrees || _Global.ShowTreesForAllPlots ? null : "Canned Notes",
                    isReadOnly ? null : "Insert (F3)",
                    isReadOnly ? null : "Delete Tree",
                    "Tools",
                    _DataGlobal.SitePurpose.IsGroundCall() ? null : "Leading Sp. Calc.",
                    _DataGlobal.SitePurpose.IsGroundCall() ? null : "Stem Map Gfx",
                    "Plot Notes",
                    isVariableRadius ? "In/Out" : null,
                    null,
                    null,
                    null,
                    null
                };
            }
        }

        public override string View
        {
            get { return "Tree Details"; }
        }
    }
}
