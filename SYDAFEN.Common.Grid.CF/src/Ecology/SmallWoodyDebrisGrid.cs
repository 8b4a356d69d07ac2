/*
 * Shows the small woody debris view models for a transect; before each add is passed to the base
 * grid, a placeholder Transect is marked new, so Transect must be set before rows are added.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SmallWoodyDebrisGrid : SelfTrackingGridView<IdSelfTrackingCollection<SmallWoodyDebrisVm>, SmallWoodyDebrisVm>
    {
        #region Public Properties

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement { get; set; }
        public Transect Transect { get; set; }

        #endregion

        #region Public Methods

        protected override void OnItemAdded(int index, SmallWoodyDebrisVm smallWoodyDebrisVm)
        {
            if (Transect.IsPlaceHolder)
                Transect.IsNew = true;
            base.OnItemAdded(index, smallWoodyDebrisVm);
        }

        #endregion
    }
}
