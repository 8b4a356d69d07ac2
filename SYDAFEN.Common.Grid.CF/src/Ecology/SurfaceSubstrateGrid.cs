#region

using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SurfaceSubstrateGrid :
        Mobile.Grid.Core.SelfTrackingGridView<IdSelfTrackingCollection<SurfaceSubstrate>, SurfaceSubstrate>
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the plot measurement.
        /// </summary>
        /// <value>
        /// The plot measurement.
        /// </value>
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the transect.
        /// </summary>
        /// <value>
        /// The transect.
        /// </value>
        public Transect Transect { get; set; }

        #endregion

        #region IDynamicGrid Implementation


        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Common.Grid.Core.SelfTrackingGridView`2.ItemAdded" /> event.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="surfaceSubstrate">The self tracking entity.</param>
        protected override void OnItemAdded(int index, SurfaceSubstrate surfaceSubstrate)
        {
            // A first station added to a placeholder transect marks that transect as new, so it is
            // saved along with the station.
            if (Transect.IsPlaceHolder)
                Transect.IsNew = true;

            surfaceSubstrate.PlotMeasurementId = PlotMeasurement.Id;
            surfaceSubstrate.TransectId = Transect.Id;
            // Stations are numbered 0, 2, 4 and so on: two past the highest numbered station,
            // ignoring rows without a number; e.g. 0 and 4 give 6.
            surfaceSubstrate.StationNumber = Collection.Any(ss => ss.StationNumber.HasValue)
                                          ? Collection.Where(ss => ss.StationNumber.HasValue)
                                                .Max(ss => ss.StationNumber)
                                            + 2
                                          : 0;

            // The station is also added to the plot measurement's own list, so it is linked to the
            // plot as well as to the grid's collection.
            PlotMeasurement.SurfaceSubstrates.Add(surfaceSubstrate);
            base.OnItemAdded(index, surfaceSubstrate);
        }

        #endregion
    }
}
