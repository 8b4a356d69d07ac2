/*
 * Serializable, entity-mapped record of one species entry in a plot measurement, numbered by
 * SequenceNumber and holding its own collection of layer coverages. Setters pass their property
 * names to the base Set or SetObject, and GetProxy reads values back by the same names. Neither
 * the PlotMeasurement object nor the coverages collection is marked EntityMap, while
 * PlotMeasurementId is.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("VegetativePlotItem")]
    public class VegetativePlotItem : CommentedIdSelfTracking
    {
        /// <summary>
        /// Starts with an empty coverage collection, assigned through the setter, so the property
        /// is not null on a new item unless it is later set to null.
        /// </summary>
        public VegetativePlotItem()
        {
            VegetativeLayerCoverages = new IdSelfTrackingCollection<VegetativeLayerCoverage>();
        }

        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;
        private int _sequenceNumber;
        private string _species;
        private IIdSelfTrackingCollection<VegetativeLayerCoverage> _vegetativeLayerCoverages;

        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { Set("SequenceNumber", value, ref _sequenceNumber); }
        }

        /// <summary>
        /// Tagged with the Species lookup, not TreeSpecies or VegetativeSpecies.
        /// </summary>
        [LookupSource("Species")]
        [EntityMap]
        public string Species
        {
            get { return _species; }
            set { Set("Species", value, ref _species); }
        }

        public IIdSelfTrackingCollection<VegetativeLayerCoverage> VegetativeLayerCoverages
        {
            get { return _vegetativeLayerCoverages; }
            set { SetObject("VegetativeLayerCoverages", value, ref _vegetativeLayerCoverages); }
        }

        /// <summary>
        /// Follows the same pattern as VegetativeLayerSummary.GetProxy: a null obj gives null and
        /// known names give boxed values. VegetativeLayerCoverages returns the collection object
        /// held in the field, not a copy. Unknown names go to ProxyData.GetProxyOutOfRange and then
        /// null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            if (obj == null)
            {
                return null;
            }

            var item = (VegetativePlotItem) obj;
            switch (name)
            {
                case "Id":
                    return item.Id;
                case "Comments":
                    return item.Comments;
                case "SequenceNumber":
                    return item.SequenceNumber;
                case "Species":
                    return item.Species;
                case "VegetativeLayerCoverages":
                    return item.VegetativeLayerCoverages;
                case "PlotMeasurement":
                    return item.PlotMeasurement;
                case "PlotMeasurementId":
                    return item.PlotMeasurementId;
            }

            ProxyData.GetProxyOutOfRange(name, item);
            return null;
        }
    }
}
