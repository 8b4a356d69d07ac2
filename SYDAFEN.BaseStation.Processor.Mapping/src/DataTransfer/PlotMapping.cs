/*
 * Converts a plot, including its child trees, between the domain Plot and the data transfer
 * Object.Plot. Scalar fields are copied directly and the category passes through ToEnum or ToCode.
 * The tree collection is handed to Mapper, so the tree conversions run as part of the plot
 * conversion.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class PlotMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on each read. Each key is (source type, target type), which
        /// matches the argument order of the converter it names.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Plot), typeof(Object.Plot)), DomainToDataTransfer},
                {new MapKey(typeof(Object.Plot), typeof(Plot)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.Plot plot = (Object.Plot) dataTransfer;
            Plot p = (Plot) domain;

            p.Comments = plot.CommentText;
            p.Category = plot.PlotCategoryCode.ToEnum();
            p.Id = plot.PlotGuid;
            p.Number = plot.PlotNumber;
            p.SiteId = plot.SampleSiteGuid;
            // Inbound, the trees come back as an IIdSelfTrackingCollection; outbound, they become
            // a plain ICollection of Object.Tree.
            p.Trees = Mapper.Map<IIdSelfTrackingCollection<Tree>>(plot.Trees);
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Plot p = (Plot) domain;
            Object.Plot plot = (Object.Plot) dataTransfer;

            plot.CommentText = p.Comments;
            plot.PlotCategoryCode = p.Category.ToCode();
            plot.PlotGuid = p.Id;
            plot.PlotNumber = p.Number;
            plot.SampleSiteGuid = p.SiteId;
            plot.Trees = Mapper.Map<ICollection<Object.Tree>>(p.Trees);
        }
    }
}
