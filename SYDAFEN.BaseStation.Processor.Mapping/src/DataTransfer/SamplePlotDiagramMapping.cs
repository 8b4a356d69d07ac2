/*
 * Converts site diagrams both ways between the domain SiteDiagram and the data-transfer
 * SamplePlotDiagram. It uses the same MapKey-keyed pair of converters as the other mappings. Each
 * converter copies the type code, site visit id and identity, and delegates the attached Document
 * to Mapper.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class SamplePlotDiagramMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(SiteDiagram), typeof(DataTransfer.Object.SamplePlotDiagram)), DomainToDataTransfer},
                    {new MapKey(typeof(DataTransfer.Object.SamplePlotDiagram), typeof(SiteDiagram)), DataTransferToDomain}
                };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (DataTransfer.Object.SamplePlotDiagram)dataTransfer;
            var target = (SiteDiagram)domain;
            // The nested document is mapped, and its id is also copied on its own, so DocumentId
            // is set even when Document is null.
            target.Document = Mapper.Map<Document>(source.Document, false);
            target.DocumentId = source.DocumentGuid;
            ((IdSelfTracking)target).Id = source.SamplePlotDiagramGuid;
            target.Type = source.SamplePlotDiagramTypeCode;
            target.SiteVisitId = source.SampleSiteVisitGuid;
        }

        /// <summary>
        /// Mirrors DataTransferToDomain, reading the identity through the IdSelfTracking cast and
        /// writing it to SamplePlotDiagramGuid.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (SiteDiagram)domain;
            var target = (DataTransfer.Object.SamplePlotDiagram)dataTransfer;
            target.Document = Mapper.Map<DataTransfer.Object.Document>(source.Document, false);
            target.DocumentGuid = source.DocumentId;
            target.SamplePlotDiagramGuid = ((IdSelfTracking)source).Id;
            target.SamplePlotDiagramTypeCode = source.Type;
            target.SampleSiteVisitGuid = source.SiteVisitId;
        }
    }
}
