/*
 * Grid of plot tree treatments for one succession entry. Each added row has its
 * SuccessionHistoryId set to SuccessionAdditionId before the base class handles the addition, so
 * that id must be assigned before rows are added.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SuccessionTreatmentGrid : SelfTrackingGridView<IdSelfTrackingCollection<PlotTreeTreatment>, PlotTreeTreatment>
    {
        public Guid SuccessionAdditionId { get; set; }

        protected override void OnItemAdded(int index, PlotTreeTreatment item)
        {
            item.SuccessionHistoryId = SuccessionAdditionId;
            base.OnItemAdded(index, item);
        }
    }
}
