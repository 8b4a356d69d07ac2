/*
 * Maps a site navigation record, with its nested plot centre, point location, reference point and
 * tie point, between the domain model and the transfer object. Distances, azimuths, ids and
 * comments are copied directly. Each nested object is converted by calling Mapper with the target
 * type, so those conversions come from other registered mappings.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SiteNavigationDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SiteNavigation;
using IntegratedPlotCenterDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.IntegratedPlotCenter;
using PointLocation = SYDAFEN.BaseStation.DataTransfer.Object.PointLocation;
using ReferencePointDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.ReferencePoint;
using TiePointDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.TiePoint;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SiteNavigationMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary on every read, keyed by ordered (source type, target type) pairs.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SiteNavigation), typeof (SiteNavigationDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SiteNavigationDataTransfer), typeof (SiteNavigation)), DataTransferToDomain}
            };

        /// <summary>
        /// Nested objects are passed to Mapper as they are, with no null checks here, and the
        /// location Guid is copied separately from the location object.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SiteNavigationDataTransfer site = (SiteNavigationDataTransfer)dataTransfer;
            SiteNavigation model = (SiteNavigation)domain;
            model.Comments = site.CommentText;
            model.IntegratedPlotCenter = Mapper.Map<IntegratedPlotCenter>(site.IntegratedPlotCenter);
            model.Location = Mapper.Map<Location>(site.PointLocation);
            model.LocationId = site.PointLocationGuid;
            model.ReferencePoint = Mapper.Map<ReferencePoint>(site.ReferencePoint);
            model.AccessPointToIpcDistance = site.AccessPointToIpcDistance;
            model.AccessPointToIpcAzimuth = site.AccessPointToIpcAzimuth;
            // The reference point offsets use the RefPoint prefix on the transfer side.
            model.ReferencePointToIpcDistance = site.RefPointToIpcDistance;
            model.ReferencePointToIpcAzimuth = site.RefPointToIpcAzimuth;
            model.SiteVisitId = site.SampleSiteVisitGuid;
            model.Id = site.SiteNavigationGuid;
            model.TiePoint = Mapper.Map<TiePoint>(site.TiePoint);
            model.TiePointToIpcAzimuth = site.TiePointToIpcAzimuth;
            model.TiePointToIpcDistance = site.TiePointToIpcDistance;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SiteNavigation model = (SiteNavigation)domain;
            SiteNavigationDataTransfer site = (SiteNavigationDataTransfer)dataTransfer;
            site.CommentText = model.Comments;
            site.IntegratedPlotCenter = Mapper.Map<IntegratedPlotCenterDataTransfer>(model.IntegratedPlotCenter);
            // The point location goes out only when the domain Location exists and has a
            // UtmEasting; otherwise both it and PointLocationGuid on the next line are sent as
            // null. Example: a Location whose UtmEasting is null gives PointLocation null and
            // PointLocationGuid null, even when LocationId is set.
            site.PointLocation = model.Location != null && model.Location.UtmEasting != null ? Mapper.Map<PointLocation>(model.Location) : null;
            site.PointLocationGuid = model.Location != null && model.Location.UtmEasting != null ? model.LocationId : null;
            site.ReferencePoint = Mapper.Map<ReferencePointDataTransfer>(model.ReferencePoint);
            site.AccessPointToIpcDistance = model.AccessPointToIpcDistance;
            site.AccessPointToIpcAzimuth = model.AccessPointToIpcAzimuth;
            site.RefPointToIpcDistance = model.ReferencePointToIpcDistance;
            site.RefPointToIpcAzimuth = model.ReferencePointToIpcAzimuth;
            site.SampleSiteVisitGuid = model.SiteVisitId;
            site.SiteNavigationGuid = model.Id;
            // The tie point, reference point and plot centre are converted without the easting
            // check used for the location.
            site.TiePoint = Mapper.Map<TiePointDataTransfer>(model.TiePoint);
            site.TiePointToIpcAzimuth = model.TiePointToIpcAzimuth;
            site.TiePointToIpcDistance = model.TiePointToIpcDistance;
        }
    }
}
