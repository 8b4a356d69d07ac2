/*
 * Edits surface substrate stations of one plot measurement on one transect. Each added station
 * gets both ids and the next station number, and is also added to the plot measurement's list.
 */
using System.Linq;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SurfaceSubstrateGrid : SelfTrackingGridView<IdSelfTrackingCollection<SurfaceSubstrate>, SurfaceSubstrate>
    {
        public PlotMeasurement PlotMeasurement { get; set; }
        public Transect Transect { get; set; }

        protected override void OnItemAdded(int index, SurfaceSubstrate surfaceSubstrate)
        {
            if (Transect.IsPlaceHolder)
            {
                Transect.IsNew = true;
            }
            surfaceSubstrate.PlotMeasurementId = PlotMeasurement.Id;
            surfaceSubstrate.TransectId = Transect.Id;
            // Station numbers step by 2 from 0, ignoring null numbers: no numbered station gives
            // 0, and a highest number of 4 gives 6.
            surfaceSubstrate.StationNumber = Collection.Any(ss => ss.StationNumber != null)
            ? Collection.Where(ss => ss.StationNumber != null).Max(ss => ss.StationNumber) + 2
            : 0;
            PlotMeasurement.SurfaceSubstrates.Add(surfaceSubstrate);

            base.OnItemAdded(index, surfaceSubstrate);
        }
    }
}
