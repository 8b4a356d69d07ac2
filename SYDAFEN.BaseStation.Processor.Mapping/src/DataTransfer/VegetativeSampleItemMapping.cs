/*
 * Converts vegetative plot items, the domain VegetativePlotItem, to and from the data-transfer
 * VegetativeSampleItem. Scalar fields are copied directly, while the nested layer-coverage
 * collection is passed back to Mapper for element conversion in each direction.
 */
namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Tracking;
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class VegetativeSampleItemMapping : ObjectMapping
    {
        /// <summary>
        /// Note the differing names: the domain VegetativePlotItem pairs with the transfer
        /// VegetativeSampleItem in both keys.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(VegetativePlotItem), typeof(DataTransfer.Object.VegetativeSampleItem)), DomainToDataTransfer },
                    { new MapKey(typeof(DataTransfer.Object.VegetativeSampleItem), typeof(VegetativePlotItem)), DataTransferToDomain },
                };
            }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            DataTransfer.Object.VegetativeSampleItem dt = (DataTransfer.Object.VegetativeSampleItem)dataTransfer;
            VegetativePlotItem d = (VegetativePlotItem)domain;

            d.Comments = dt.CommentText;
            d.SequenceNumber = dt.SequenceNumber;
            d.Species = dt.VegetativeSpeciesCode;
            // Unlike tree damages in TreeMeasurementMapping, the coverages are not stamped with
            // this item's Id afterwards; each keeps the VegetativePlotItemId carried in its own
            // transfer row.
            d.VegetativeLayerCoverages = Mapper.Map<IIdSelfTrackingCollection<VegetativeLayerCoverage>>(dt.VegetativeLayerCoverages, false);
            d.Id = dt.VegetativeSampleItemGuid;
            d.PlotMeasurementId = dt.VriSampleMeasurementGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            VegetativePlotItem d = (VegetativePlotItem)domain;
            DataTransfer.Object.VegetativeSampleItem dt = (DataTransfer.Object.VegetativeSampleItem)dataTransfer;

            dt.CommentText = d.Comments;
            dt.SequenceNumber = d.SequenceNumber;
            dt.VegetativeSpeciesCode = d.Species;
            // Export likewise sends each coverage's own stored id rather than copying d.Id into
            // it.
            dt.VegetativeLayerCoverages = Mapper.Map<System.Collections.Generic.ICollection<DataTransfer.Object.VegetativeLayerCoverage>>(d.VegetativeLayerCoverages, false);
            dt.VegetativeSampleItemGuid = d.Id;
            dt.VriSampleMeasurementGuid = d.PlotMeasurementId;
        }
    }
}
