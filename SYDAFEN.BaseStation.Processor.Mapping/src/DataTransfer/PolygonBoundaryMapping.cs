/*
 * Copies a polygon boundary's azimuth, IpcToBoundaryDistance, identifier and site visit identifier
 * between the domain type and Object.PolygonBoundary, with one converter per direction. The domain
 * type is written fully qualified throughout, which keeps it apart from the data transfer type of
 * the same name.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class PolygonBoundaryMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Common.Domain.Data.PolygonBoundary), typeof(Object.PolygonBoundary)), DomainToDataTransfer},
                {new MapKey(typeof(Object.PolygonBoundary), typeof(Common.Domain.Data.PolygonBoundary)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.PolygonBoundary polygonBoundary = (Object.PolygonBoundary) dataTransfer;
            Common.Domain.Data.PolygonBoundary pb = (Common.Domain.Data.PolygonBoundary) domain;

            pb.Azimuth = polygonBoundary.BoundaryAzimuth;
            // The distance passes through DoubleDecimal in both directions, so the same conversion
            // is applied whichever side the value starts on. The azimuth and the identifiers are
            // copied unchanged.
            pb.IpcToBoundaryDistance = polygonBoundary.IpcToBoundaryDistance.DoubleDecimal();
            pb.Id = polygonBoundary.PolygonBoundaryGuid;
            pb.SiteVisitId = polygonBoundary.SampleSiteVisitGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Common.Domain.Data.PolygonBoundary pb = (Common.Domain.Data.PolygonBoundary) domain;
            Object.PolygonBoundary polygonBoundary = (Object.PolygonBoundary) dataTransfer;

            polygonBoundary.BoundaryAzimuth = pb.Azimuth;
            polygonBoundary.IpcToBoundaryDistance = pb.IpcToBoundaryDistance.DoubleDecimal();
            polygonBoundary.PolygonBoundaryGuid = pb.Id;
            polygonBoundary.SampleSiteVisitGuid = pb.SiteVisitId;
        }
    }
}
