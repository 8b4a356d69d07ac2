/*
 * Supplies the command-key labels for the tree details list view. FunctionText fills only slots 3
 * to 5 of a seven-slot array, and NumericText builds a fixed twelve-slot array. Within that array
 * a null slot leaves a key unlabelled, and the choice depends on whether a tree is selected, the
 * site-tree and all-plots filters, the site purpose and the site visit purpose.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
namespace SYDAFEN.Common.UI.Controller
{
	public class TreeDetailsListCommandController : CommandController
	{
		#region Constructors

		public TreeDetailsListCommandController(IGlobal global, Domain.Core.IDataGlobal dataGlobal)
			: base(global, dataGlobal)
		{
		}

		#endregion

		public override string[] FunctionText
		{
			get
			{
				// Slot position is what ties a label to a key, so the array keeps seven entries
				// even though only three are filled.
				var text = new string[7];

				text[3] = "Copy Down";
				text[4] = "Next Section";
				text[5] = "Detail View";
				
				return text;
			}
		}

		public override string[] NumericText
		{
            get
            {
                var noTreesAtAll = (_Global.TreeDetail == null);

                // This is true whenever no tree is selected. Otherwise it is true only when the
                // site-tree filter is on and the selected tree is itself a site tree, which hides
                // Insert and Delete for it.
                var showSiteTreesOnly = noTreesAtAll || (_Global.OnlyShowSiteTrees && (_Global.TreeDetail.IsSiteTree));

                // Each slot's position is fixed. For example, with no tree selected and a
                // non-ground-call site purpose, only Leading Sp. Calc., Stem Map Gfx and Plot
                // Notes stay non-null.
                var text = new[]
				{
					(noTreesAtAll || _Global.OnlyShowSiteTrees || _Global.ShowTreesForAllPlots) ? null : "Canned Notes",
					(noTreesAtAll || showSiteTreesOnly) ? null : "Insert Tree",
					(noTreesAtAll || showSiteTreesOnly) ? null : "Delete Tree",
					noTreesAtAll ? null : "Tools",
					_DataGlobal.SitePurpose.IsGroundCall() ? null : "Leading Sp. Calc.",
					_DataGlobal.SitePurpose.IsGroundCall() ? null : "Stem Map Gfx",
					"Plot Notes",
					noTreesAtAll ? null : _Global.GetPlotCluster(_Global.TreeDetail.PlotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose), _Global.TreePlotNumber).IsVariableRadius ? "In/Out" : null,
					null,
					noTreesAtAll ? null : _DataGlobal.SiteVisitPurpose.IsEstablishment() ? null : "Find Missed Trees",
					null,
					null
				};

				return text;
			}
		}

		public override string View
		{
			get { return "Tree Details List"; }
		}
	}
}
