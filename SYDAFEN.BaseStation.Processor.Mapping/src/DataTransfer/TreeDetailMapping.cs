/*
 * Maps between the domain TreeMeasurement and the transfer TreeDetail, copying stem-map position,
 * sector numbers, identifiers, species and comments under names that differ on each side; for
 * example, StemMapBearing becomes Azimuth. The inbound conversion also fills in a missing site
 * sector from the tagging sector.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using TreeMeasurement = SYDAFEN.Common.Domain.Data.TreeMeasurement;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class TreeDetailMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (TreeMeasurement), typeof (TreeDetail)), DomainToDataTransfer},
                    {new MapKey(typeof (TreeDetail), typeof (TreeMeasurement)), DataTransferToDomain}
                };
            }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataTransferTreeDetail = (TreeDetail) dataTransfer;
            var domainTreeDetail = (TreeMeasurement) domain;

            domainTreeDetail.TreeDetailComments = dataTransferTreeDetail.CommentText;
            domainTreeDetail.NearTreeNumber = dataTransferTreeDetail.NearTreeNumber;
            domainTreeDetail.IsOutOfPlot = dataTransferTreeDetail.OutOfPlotInd;
            domainTreeDetail.SiteVisitId = dataTransferTreeDetail.SampleSiteVisitGuid;
            domainTreeDetail.SiteSectorNumber = dataTransferTreeDetail.SiteSectorNumber;
            domainTreeDetail.Azimuth = dataTransferTreeDetail.StemMapBearing;
            domainTreeDetail.Distance = dataTransferTreeDetail.StemMapDistance.DoubleDecimal();
            domainTreeDetail.DistanceTarget = dataTransferTreeDetail.StemMapTargetCode;
            domainTreeDetail.TaggingSectorNumber = dataTransferTreeDetail.TaggingSectorNumber;
            domainTreeDetail.TreeDetailId = dataTransferTreeDetail.TreeDetailGuid;
            domainTreeDetail.TreeId = dataTransferTreeDetail.TreeGuid;
            domainTreeDetail.Species = dataTransferTreeDetail.TreeSpeciesCode;

            // The site sector is derived only when it is missing and a tagging sector exists, so a
            // site sector that was already supplied is never overwritten.
            if (domainTreeDetail.SiteSectorNumber == null &&
                domainTreeDetail.TaggingSectorNumber != null)
            {
                if (domainTreeDetail.TaggingSectorNumber > 0 &&
                    domainTreeDetail.TaggingSectorNumber <= 8)
                {
                    // Integer division pairs tagging sectors into site sectors: 1 and 2 give 1, 3
                    // and 4 give 2, and so on up to 8, which gives 4. For example, 7 gives (7 - 1)
                    // / 2 + 1 = 3 + 1 = 4.
                    domainTreeDetail.SiteSectorNumber = (domainTreeDetail.TaggingSectorNumber - 1) / 2 + 1;
                }
                else
                {
                    // A tagging sector outside 1 to 8, including zero or a negative value, only
                    // writes a debug log entry and leaves SiteSectorNumber null.
                    Log.Debug(String.Format("Tree {0} tagging sector > 8 {1}",
                        domainTreeDetail.TreeId,
                        domainTreeDetail.TaggingSectorNumber));
                }
            }
        }

        /// <summary>
        /// No sector derivation happens in this direction; both sector numbers are copied exactly
        /// as held.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var domainTreeDetail = (TreeMeasurement) domain;
            var dataTransferTreeDetail = (TreeDetail) dataTransfer;

            dataTransferTreeDetail.CommentText = domainTreeDetail.TreeDetailComments;
            dataTransferTreeDetail.NearTreeNumber = domainTreeDetail.NearTreeNumber;
            // The domain flag passes through IsTrue before it is stored in OutOfPlotInd, while the
            // inbound direction assigns it directly.
            dataTransferTreeDetail.OutOfPlotInd = domainTreeDetail.IsOutOfPlot.IsTrue();
            dataTransferTreeDetail.SampleSiteVisitGuid = domainTreeDetail.SiteVisitId;
            dataTransferTreeDetail.SiteSectorNumber = domainTreeDetail.SiteSectorNumber;
            dataTransferTreeDetail.StemMapBearing = domainTreeDetail.Azimuth;
            dataTransferTreeDetail.StemMapDistance = domainTreeDetail.Distance.DoubleDecimal();
            dataTransferTreeDetail.StemMapTargetCode = domainTreeDetail.DistanceTarget.EmptyAsNull();
            dataTransferTreeDetail.TaggingSectorNumber = domainTreeDetail.TaggingSectorNumber;
            // Reading Value throws InvalidOperationException when TreeDetailId is null, so every
            // measurement sent outbound must already have a detail Guid.
            dataTransferTreeDetail.TreeDetailGuid = domainTreeDetail.TreeDetailId.Value;
            dataTransferTreeDetail.TreeGuid = domainTreeDetail.TreeId;
            dataTransferTreeDetail.TreeSpeciesCode = domainTreeDetail.Species;
        }
    }
}
