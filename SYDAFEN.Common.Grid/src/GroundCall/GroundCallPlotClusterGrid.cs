/*
 * Edits ground-call plot clusters held in Global.GcPlotClusters. A new item is initialized as a GC
 * plot. Unless it is the lowest-numbered plot, it then copies the basal area factor, plot radius
 * and variable-radius flag from that plot and starts as "COL". Alt+D removes the current editable
 * plot, but only if it is new or a placeholder and has no tree details. Setting a plot with trees
 * to "NIL" asks twice before purging the trees; declining the first question sets it back to
 * "COL".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class GroundCallPlotClusterGrid : SelfTrackingGridView<IdSelfTrackingCollection<PlotClusterVm>, PlotClusterVm>
    {
        /// <summary>
        /// This is the plot whose number equals the lowest plot number. It is null when none
        /// matches, and SingleOrDefault throws if two plots share that number.
        /// </summary>
        private PlotClusterVm FirstPlotCluster => PlotClusters.SingleOrDefault(pc => pc.PlotNumber != null && pc.PlotNumber == MinPlotNumber);
        /// <summary>
        /// Min over nullable ints skips nulls. With plot numbers 3, 5 and null it gives 3; with no
        /// numbered plots it falls back to 1.
        /// </summary>
        private int MinPlotNumber => PlotClusters.Min(p => p.PlotNumber) ?? 1;
        private IIdSelfTrackingCollection<PlotClusterVm> PlotClusters => Global.GcPlotClusters;

        protected override void OnItemAdded(int index, PlotClusterVm plotClusterVm)
        {
            Global.InitializePlotCluster(plotClusterVm, PlotCategory.GC, Global.SiteVisit, null);
            // The check runs after initialization, so a plot that is now the lowest-numbered
            // counts as the first one and keeps its own settings.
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
            // Alt+D is acted on only for a bound, non-read-only row, and only while the collection
            // has items.
            if (e.Alt && e.KeyCode == Keys.D && CurrentRow != null && CurrentRow.DataBoundItem != null && !((ISelfTracking)CurrentRow.DataBoundItem).IsReadOnly && PlotClusters.Any())
            {
                var plotClusterVm = (PlotClusterVm)CurrentRow.DataBoundItem;
                // Only new or placeholder plots may be removed here; plots that already existed
                // are kept.
                var flag = plotClusterVm.IsNew || plotClusterVm.IsPlaceHolder;
                if (Global.TreeDetails.Any(td => td.PlotMeasurementId == plotClusterVm.Id))
                {
                    Msg.Error($"This plot has tree measurements.  You must delete the tree measurements before plot #{plotClusterVm.PlotNumber} can be deleted");
                    flag = false;
                    // The key is marked handled only on this error, which skips base key handling;
                    // after a successful removal the key still reaches the base.
                    e.Handled = true;
                }
                if (flag)
                {
                    PlotClusters.Remove(plotClusterVm);
                }
            }
            if (!e.Handled)
            {
                base.OnKeyDown(sender, e);
            }
        }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            var dt = Rows[e.RowIndex].DataBoundItem as PlotClusterVm;
            // Only rows of the current site visit are acted on; Global.SiteVisitId.Value requires
            // a site visit to be set.
            if (e.RowIndex < RowCount && e.ColumnIndex < ColumnCount && dt != null && dt.SiteVisitId == Global.SiteVisitId.Value)
            {
                var propertyName = Columns[e.ColumnIndex].DataPropertyName;
                var flag = propertyName == "MeasurementStatus";
                // The prompts appear only when MeasurementStatus is changed to "NIL" on a plot
                // that already has trees.
                if (flag && dt.MeasurementStatus == "NIL" && DomainProcessor.PlotMeasurementTreeCount(dt.Id) > 0)
                {
                    // This is queued so the dialogs open after the cell edit has finished.
                    BeginInvoke(new Action(() =>
                    {
                        if (Msg.YN("The Plot has trees. Do you want to PERMANENTLY delete this plot's trees and set plot to NIL?"))
                        {
                            if (Msg.YN("Are you sure you want to PERMANENTLY delete all the trees in this plot?"))
                            {
                                DomainProcessor.PurgeTreesOnPlot(dt.Id);
                            }
                        }
                        else
                        {
                            // Declining the second question leaves the plot at "NIL" with its
                            // trees kept.
                            dt.MeasurementStatus = "COL";
                        }
                    }));
                }
            }
        }

        void NilTallyHandler(PlotClusterVm plot)
        {
        }
    }
}
