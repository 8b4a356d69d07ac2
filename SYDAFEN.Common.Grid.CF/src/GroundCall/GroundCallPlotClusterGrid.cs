/*
 * Edits the ground call plot clusters of the current site visit, which live in
 * Global.GcPlotClusters. New clusters are initialised for the GC category, and all but the
 * lowest-numbered one copy its basal area factor, radius and variable-radius flag and start as
 * "COL". Alt+D removes the current cluster itself only when it is new or a placeholder and no tree
 * details reference it; other cases either show an error or pass the key to the base grid. Setting
 * MeasurementStatus to "NIL" on a plot with trees asks twice before purging them.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Tracking;

using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;


namespace SYDAFEN.Common.Grid.GroundCall
{
    public class GroundCallPlotClusterGrid : SelfTrackingGridView<IdSelfTrackingCollection<PlotClusterVm>, PlotClusterVm>
    {
        #region Local Variables

        /// <summary>
        /// Null when there are no clusters; two clusters sharing the lowest number make
        /// SingleOrDefault throw.
        /// </summary>
        private PlotClusterVm FirstPlotCluster
        {
            get
            {
                return PlotClusters.SingleOrDefault(pc => (pc.PlotNumber == MinPlotNumber));
            }
        }

        /// <summary>
        /// Min over nullable plot numbers ignores nulls and yields null when none has a value, so 1
        /// is used then; numbers 3, null and 2 give 2.
        /// </summary>
        private int MinPlotNumber
        {
            get
            {
                var minNumber = PlotClusters.Min(p => p.PlotNumber);
                return minNumber == null ? 1 : minNumber.GetValueOrDefault();
            }
        }

        private IIdSelfTrackingCollection<PlotClusterVm> PlotClusters
        {
            get { return Global.GcPlotClusters; }
        }

        #endregion

        #region Public Methods

        protected override void OnItemAdded(int index, PlotClusterVm plotClusterVm)
        {
            Global.InitializePlotCluster(plotClusterVm, PlotCategory.GC, Global.SiteVisit, null);

            // Reference comparison: the lowest-numbered cluster keeps its own initialised values,
            // and every other one copies them from it.
            if (plotClusterVm != FirstPlotCluster)
            {
                plotClusterVm.BasalAreaFactor = FirstPlotCluster.BasalAreaFactor;
                plotClusterVm.PlotRadius = FirstPlotCluster.PlotRadius;
                plotClusterVm.IsVariableRadius = FirstPlotCluster.IsVariableRadius;
                plotClusterVm.MeasurementStatus = "COL";
            }
            base.OnItemAdded(index, plotClusterVm);
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.D) //User wound up pressing Alt-D on a new row, which caused an error for some reason. This fixes that.
            {
                // Read-only rows and rows with no bound item leave e.Handled untouched, so the
                // base grid handles the key.
                if (CurrentRow != null && CurrentRow.DataBoundItem != null && !((ISelfTracking)(CurrentRow.DataBoundItem)).IsReadOnly)
                {
                    if (PlotClusters.Any())
                    {
                        var plotClusterVm = (PlotClusterVm)CurrentRow.DataBoundItem;
                        // Only a new or placeholder cluster is removed here; any other cluster
                        // without trees leaves e.Handled false, so Alt+D reaches the base grid.
                        var deleteRow = plotClusterVm.IsNew || plotClusterVm.IsPlaceHolder;
                        if (Global.TreeDetails.Any(td => td.PlotMeasurementId == plotClusterVm.Id))
                        {
                            //Note that all Tree Detax get tide directly to the plot and NOT the subplot
                            Msg.Error(string.Format("This plot has tree measurements.  You must delete the tree measurements " +
                                            "before plot #{0} can be deleted", plotClusterVm.PlotNumber));
                            // Handling the key after the error keeps the base grid from also
                            // acting on Alt+D.
                            deleteRow = false;
                            e.Handled = true;
                        }
                        if (deleteRow)
                        {
                            PlotClusters.Remove(plotClusterVm);
                            e.Handled = true;
                        }
                    }
                }
            }
            if (!e.Handled)
                base.OnKeyDown(sender, e);
        }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            var dt = Rows[e.RowIndex].DataBoundItem as PlotClusterVm;
            if (e.RowIndex < RowCount && e.ColumnIndex < ColumnCount && dt != null)
            {
                // Only clusters of the current site visit react, and Global.SiteVisitId must have
                // a value here.
                if (dt.SiteVisitId == Global.SiteVisitId.Value)
                {
                    switch (Columns[e.ColumnIndex].DataPropertyName)
                    {
                        case "MeasurementStatus":
                            // The prompt runs only when the status is now "NIL" and
                            // DomainProcessor counts at least one tree for this plot's Id.
                            if (dt.MeasurementStatus == "NIL" && DomainProcessor.PlotMeasurementTreeCount(dt.Id) > 0)
                            {
                                //Have to do this async to avoid a null pointer exception due to System.Windows.Forms.WIN32 window being 0. This is a workaround that seems to work well.
                                BeginInvoke((Action) (() =>
                                {
                                    // Declining the first question restores "COL"; declining only
                                    // the second keeps "NIL" and leaves the trees in place.
                                    if (Msg.YN("The Plot has trees. Do you want to PERMANENTLY delete this plot's trees and set plot to NIL?"))
                                    {
                                        if (Msg.YN("Are you sure you want to PERMANENTLY delete all the trees in this plot?"))
                                        {
                                            _WaitCursor.Wait();
                                            DomainProcessor.PurgeTreesOnPlot(dt.Id);
                                            _WaitCursor.Default();
                                        }
                                    }
                                    else
                                    {
                                        dt.MeasurementStatus = "COL";
                                    }
                                }));
                            }
                            break;
                    }
                }
            }
        }

        private void NilTallyHandler(PlotClusterVm plot) { }

        #endregion
    }
}
