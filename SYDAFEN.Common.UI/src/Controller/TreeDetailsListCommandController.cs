/*
 * Builds the captions for the Tree Details List screen. Unlike its sibling controllers, it
 * computes the numeric captions from the current tree, the filter flags and the site purposes on
 * each read. The function keys stay fixed: Copy Down, Next Section and Detail View on F4 to F6.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;

namespace SYDAFEN.Common.UI.Controller
{
    public class TreeDetailsListCommandController : CommandController
    {
        #region Constructor

        public TreeDetailsListCommandController(IGlobal global, IDataGlobal dataGlobal) : base(global, dataGlobal)
        {
        }

        #endregion

        #region Properties

        public override string[] FunctionText => new string[]
        {
            null,           // F1
            null,           // F2
            null,           // F3
            "Copy Down",    // F4
            "Next Section",  // F5
            "Detail View",  // F6
            null            // F7
        };

        public override string[] NumericText
        {
            get
            {
                // isTreeSelected is true when TreeDetail is null. Because it is tested first with
                // ||, IsSiteTree is read only when a tree detail exists. Example: with a tree,
                // OnlyShowSiteTrees on and IsSiteTree true, the condition is true, so Insert Tree
                // and Delete Tree become null.
                bool isTreeSelected = _Global.TreeDetail == null,
                     isInvalidInsertTreeCondition = isTreeSelected || (_Global.OnlyShowSiteTrees && _Global.TreeDetail.IsSiteTree);

                // Slot 7 is also short-circuited on isTreeSelected, so GetPlotCluster runs only
                // when a tree detail exists, and In/Out appears only when that tree's plot cluster
                // is variable radius. Slot 6 always reads Plot Notes.
                return new string[]
                {
                    isTreeSelected || _Global.OnlyShowSiteTrees || _Global.ShowTreesForAllPlots ? null : "Canned Notes", // 0 Tree
                    isInvalidInsertTreeCondition ? null : "Insert Tree", //1 Tree
                    isTreeSelected || isInvalidInsertTreeCondition ? null : "Delete Tree", // 2 Tree
                    isTreeSelected ? null : "Tools", // 3 Tree
                    _DataGlobal.SitePurpose.IsGroundCall() ? null : "Leading Sp. Calc.", //4
                    _DataGlobal.SitePurpose.IsGroundCall() ? null : "Stem Map Gfx", //5
                    "Plot Notes", // 6
                    isTreeSelected || ! _Global.GetPlotCluster(
                        _Global.TreeDetail.PlotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose),
                        _Global.TreePlotNumber).IsVariableRadius ? null : "In/Out", // 7 IPC or Psp
                    null, // 8 Tree Only
                    isTreeSelected || _DataGlobal.SiteVisitPurpose.IsEstablishment() ? null : "Find Missed Trees", // 9 Tree
                    null, // Enter
                    null  // F4
                };
            }
        }

        public override string View => "Tree Details List";

        #endregion
    }
}
