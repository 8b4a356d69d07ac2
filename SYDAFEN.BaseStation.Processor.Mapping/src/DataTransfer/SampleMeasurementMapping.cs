/*
 * Converts a plot measurement and its child records both ways between the domain PlotMeasurement
 * and the data-transfer SampleMeasurement. Scalar fields are copied directly, and nested objects
 * and collections are delegated to Mapper. Each mapped child is then stamped with the parent's
 * identifiers, so the parent fields have to be set before its children are mapped. Going to data
 * transfer, the measurement status decides whether child collections are copied, emptied or left
 * as they were. VRI data is mapped separately in each direction.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class SampleMeasurementMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof (PlotMeasurement), typeof (DataTransfer.Object.SampleMeasurement)), DomainToDataTransfer },
                    { new MapKey(typeof (DataTransfer.Object.SampleMeasurement), typeof (PlotMeasurement)), DataTransferToDomain }
                };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (DataTransfer.Object.SampleMeasurement)dataTransfer;
            var target = (PlotMeasurement)domain;
            ((CommentedIdSelfTracking)target).Comments = source.CommentText;
            target.EfrUnitId = source.EfrUnitId;
            target.PlotMeasurementId = source.SampleMeasurementGuid;
            target.MeasurementStatus = source.MeasurementStatusCode;
            // Keeps only the calendar-date part and drops any time of day.
            target.MeasurementDate = source.MeasurementDate.Date;
            target.PlotId = source.PlotGuid;
            // Enum.Parse throws if the code is null or matches no PlotMeasurementType member name,
            // with case-sensitive matching.
            target.MeasurementType = (PlotMeasurementType) Enum.Parse(typeof(PlotMeasurementType), source.SampleMeasurementTypeCode);
            target.SiteVisitId = source.SampleSiteVisitGuid;
            target.SmallTreeTallies = Mapper.Map<IIdSelfTrackingCollection<SmallTreeTally>>(source.SmallLiveTreeTallies, false);
            // Each tally is linked to the parent through the parent's IdSelfTracking.Id.
            target.SmallTreeTallies.ForEach(stt => stt.PlotMeasurementId = ((IdSelfTracking)target).Id);
            target.SiteEcosystemDescription = Mapper.Map<SiteEcosystemDescription>(source.SiteEcosystemDescription, false);
            // The check is on the source, so the stamp assumes that a non-null source description
            // maps to a non-null object.
            if (source.SiteEcosystemDescription != null)
            {
                target.SiteEcosystemDescription.PlotMeasurementId = ((IdSelfTracking)target).Id;
            }
            target.TreeMeasurements = Mapper.Map<IIdSelfTrackingCollection<TreeMeasurement>>(source.TreeMeasurements, false);
            // Reads SiteVisitId and MeasurementType from the target, so those assignments above
            // must stay before this loop.
            target.TreeMeasurements.ForEach(sed =>
                                                {
                                                    sed.PlotMeasurementId = ((IdSelfTracking)target).Id;
                                                    sed.SiteVisitId = target.SiteVisitId;
                                                    sed.PlotMeasurementType = target.MeasurementType;
                                                });
            
            // Maps the VRI data onto the same target after every other step, so any field it
            // writes replaces the value set above.
            Mapper.Map(source.VriSampleMeasurement, target);
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (PlotMeasurement)domain;
            var target = (DataTransfer.Object.SampleMeasurement)dataTransfer;
            target.CommentText = ((CommentedIdSelfTracking)source).Comments;
            target.EfrUnitId = source.EfrUnitId;
            target.MeasurementStatusCode = source.MeasurementStatus;
            // When the domain date yields no nullable date, the JSON UTC epoch is written instead
            // of leaving the field unset.
            target.MeasurementDate = source.MeasurementDate.ToNullableDate() ?? DateTimeExtension.JsonUtcEpoch;
            target.PlotGuid = source.PlotId;
            // .Value throws InvalidOperationException when PlotMeasurementId is null, so the
            // domain measurement must already carry an id.
            target.SampleMeasurementGuid = source.PlotMeasurementId.Value;
            target.SampleMeasurementTypeCode = source.MeasurementType.ToHostCode();
            target.SampleSiteVisitGuid = source.SiteVisitId;
            target.SiteEcosystemDescription = Mapper.Map<DataTransfer.Object.SiteEcosystemDescription>(source.SiteEcosystemDescription, false);
            if (source.SiteEcosystemDescription != null)
            {
                target.SiteEcosystemDescription.SampleMeasurementGuid = target.SampleMeasurementGuid;
            }
            // For status "COL" both child collections are mapped and stamped with the parent guid;
            // any other non-empty status sends empty lists; a null or empty status leaves whatever
            // the target already held.
            if (source.MeasurementStatus == "COL")
            {
                target.SmallLiveTreeTallies = Mapper.Map<ICollection<DataTransfer.Object.SmallLiveTreeTally>>(source.SmallTreeTallies, false);
                target.SmallLiveTreeTallies.ForEach(stt => stt.SampleMeasurementGuid = target.SampleMeasurementGuid);
                target.TreeMeasurements = Mapper.Map<ICollection<DataTransfer.Object.TreeMeasurement>>(source.TreeMeasurements, false);
                target.TreeMeasurements.ForEach(sed => sed.SampleMeasurementGuid = target.SampleMeasurementGuid);
            }
            else if (!ValueTypeExtensions.IsNullOrEmpty(source.MeasurementStatus))
            {
                target.SmallLiveTreeTallies = new List<DataTransfer.Object.SmallLiveTreeTally>();
                target.TreeMeasurements = new List<DataTransfer.Object.TreeMeasurement>();
            }
            // The VRI part is built from the whole PlotMeasurement, and only when
            // VriPlotMeasurementId is set; otherwise it is sent as null.
            target.VriSampleMeasurement = source.VriPlotMeasurementId != null ? Mapper.Map<DataTransfer.Object.VriSampleMeasurement>(source) : null;
            if (target.VriSampleMeasurement != null)
            {
                target.VriSampleMeasurement.SampleMeasurementGuid = target.SampleMeasurementGuid;
            }
        }
    }
}
