/*
 * Builds the key labels for the Tree Details view: a fixed set for the function keys, and a set
 * for the numeric keys that is rebuilt on every read. The numeric set depends on the current tree,
 * the site purpose and the plot-view flags, all held in the global objects passed to the base
 * controller. A null entry marks a slot that has no text here.
 */
namespace SYDAFEN.Common.UI.Controller
{
    #region Usings

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.UI.Controller.Core;

    #endregion

    public class TreeDetailsCommandController : CommandController
    {
        #region Constructors

        public TreeDetailsCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// There are thirteen slots, and only slots 4, 5, 8 and 9 carry text. A new array is built
        /// on each read.
        /// </summary>
        public override string[] FunctionText
        {
            get
            {
                return new string[]
                {
                    /* 0 */ null,
                    /* 1 */ null,
                    /* 2 */ null,
                    /* 3 */ null,
                    /* 4 */ "Next Section",
                    /* 5 */ "Detail View",
                    /* 6 */ null,
                    /* 7 */ null,
                    /* 8 */ "Prev Tree",
                    /* 9 */ "Next Tree",
                    /*10 */ null,
                    /*11 */ null,
                    /*12 */ null
                };
            }
        }

        public override string[] NumericText
        {
            get
            {
                // && binds tighter than ||, so the view is read-only when there is no current
                // tree, or when only site trees are shown and the current tree is one of them. For
                // example, a non-site tree with OnlyShowSiteTrees set still offers Insert and
                // Delete.
                bool readOnlyView = _Global.TreeDetail == null || _Global.OnlyShowSiteTrees && _Global.TreeDetail.IsSiteTree;
                // The plot category and cluster are only looked up when a current tree is set.
                if (_Global.TreeDetail != null)
                {
                    PlotCategory plotCategory = _Global.TreeDetail.PlotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose);
                    _Global.GetPlotCluster(plotCategory, _Global.TreePlotNumber);
                }
                // Slot 7 repeats the plot cluster lookup with the same category and plot number,
                // and offers In/Out only for a variable-radius cluster. The TreeDetail null check
                // comes first, so that lookup is skipped when there is no tree.
                return new[]
                    {
                        /* 0 */ _Global.TreeDetail == null || _Global.TreeDetail.IsReadOnly || _Global.OnlyShowSiteTrees || _Global.ShowTreesForAllPlots ? null : "Canned Notes",
                        /* 1 */ readOnlyView ? null : "Insert (F3)",
                        /* 2 */ readOnlyView ? null : "Delete Tree",
                        /* 3 */ "Tools",
                        /* 4 */ _DataGlobal.SitePurpose.IsGroundCall() ? null : "Leading Sp. Calc.",
                        /* 5 */ _DataGlobal.SitePurpose.IsGroundCall() ? null : "Stem Map Gfx",
                        /* 6 */ "Plot Notes",
                        /* 7 */ _Global.TreeDetail != null && _Global.GetPlotCluster(_Global.TreeDetail.PlotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose), _Global.TreePlotNumber).IsVariableRadius ? "In/Out" : null,
                        /* 8 */ null,
                        /* 9 */ null,
                        /*10 */ null,
                        /*11 */ null,
                    };
            }
        }

        public override string View
        {
            get { return "Tree Details"; }
        }

        #endregion
    }
}
