/*
 * Edits small woody debris rows on a transect. Adding a row only flags a placeholder transect as
 * new before the base handling; SmallWoodyDebrisMeasurement is not read here.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SmallWoodyDebrisGrid : SelfTrackingGridView<IdSelfTrackingCollection<SmallWoodyDebrisVm>, SmallWoodyDebrisVm>
    {
        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement { get; set; }
        public Transect Transect { get; set; }

        protected override void OnItemAdded(int index, SmallWoodyDebrisVm smallWoodyDebrisVm)
        {
            if (Transect.IsPlaceHolder)
            {
                Transect.IsNew = true;
            }

            base.OnItemAdded(index, smallWoodyDebrisVm);
        }
    }
}
