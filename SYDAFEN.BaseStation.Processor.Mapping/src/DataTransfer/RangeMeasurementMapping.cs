/*
 * Converts a range measurement and its micro plots between the domain and data transfer types.
 * Inbound, DefaultMeasuredPlotArea picks one representative measured area from the transfer
 * object's micro plots and stores it as the domain DefaultMeasuredArea; the micro plots themselves
 * are then handed to Mapper. Outbound, both weights go through SingleDecimal and the plot segment
 * goes through EmptyAsNull. DefaultMeasuredArea is not written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class RangeMeasurementMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Common.Domain.Data.RangeMeasurement), typeof(Object.RangeMeasurement)), DomainToDataTransfer},
                {new MapKey(typeof(Object.RangeMeasurement), typeof(Common.Domain.Data.RangeMeasurement)), DataTransferToDomain}
            };

        /// <summary>
        /// Returns the measured area of the collected micro plot whose area lies closest to the
        /// average of all collected areas. It returns null when the list is null or empty, or when
        /// no collected plot has an area. Example: collected areas 1.0, 2.0 and 4.0 average 2.333;
        /// their distances from it are 1.333, 0.333 and 1.667, so 2.0 is returned.
        /// </summary>
        private static float? DefaultMeasuredPlotArea(Object.RangeMeasurement rangeMeasurement)
        {
            // Determine best to use for default measured area:
            // 1. Get MicroPlot with MeasuredPlotArea set
            // 2. If more than one MicroPlot has a value, use the MicroPlot closest to average measured area
            // 3. If all else fails and no other value good return null

            float? measuredArea = null;

            if (rangeMeasurement.RangeMicroPlots != null && rangeMeasurement.RangeMicroPlots.Any())
            {
                // Only plots that are marked collected and carry an area take part in both the
                // average and the choice; all other plots are ignored, even if they have an area.
                Object.RangeMicroPlot[] microPlots = rangeMeasurement.RangeMicroPlots
                    .Where(rmp => rmp.CollectedInd && rmp.MeasuredPlotArea.HasValue).ToArray();

                if (microPlots.Any())
                {
                    float average = microPlots.Average(mp => mp.MeasuredPlotArea.Value);
                    float diff = float.MaxValue;
                    int index = 0;

                    for (int i = 0; i < microPlots.Count(); i++)
                    {
                        float thisDiff = Math.Abs(microPlots[i].MeasuredPlotArea.Value - average);
                        // Strict less-than keeps the earlier plot on a tie. With areas 1.0 and
                        // 3.0, the average is 2.0 and both are 1.0 away, so the first one, 1.0,
                        // wins.
                        if (thisDiff < diff)
                        {
                            index = i;
                            diff = thisDiff;
                        }
                    }

                    measuredArea = microPlots[index].MeasuredPlotArea;
                }
            }

            return measuredArea;
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.RangeMeasurement rangeMeasurement = (Object.RangeMeasurement) dataTransfer;
            Common.Domain.Data.RangeMeasurement rm = (Common.Domain.Data.RangeMeasurement) domain;

            rm.Comments = rangeMeasurement.CommentText;
            rm.ForbsCollected = rangeMeasurement.ForbsCollectedInd;
            rm.ForbsWeight = rangeMeasurement.ForbsOvenDryWeight;
            rm.GraminoidsCollected = rangeMeasurement.GraminoidsCollectedInd;
            rm.GraminoidsWeight = rangeMeasurement.GraminoidsOvenDryWeight;
            rm.Id = rangeMeasurement.RangeMeasurementGuid;
            // This is computed from the transfer object's micro plots before they are converted,
            // so it reads their boolean CollectedInd and their raw areas.
            rm.DefaultMeasuredArea = DefaultMeasuredPlotArea(rangeMeasurement);
            rm.PlotSegment = rangeMeasurement.PlotSegmentCode;
            rm.RangeMicroPlots = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.RangeMicroPlot>>(rangeMeasurement.RangeMicroPlots);
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Common.Domain.Data.RangeMeasurement rm = (Common.Domain.Data.RangeMeasurement) domain;
            Object.RangeMeasurement rangeMeasurement = (Object.RangeMeasurement) dataTransfer;

            rangeMeasurement.CommentText = rm.Comments;
            rangeMeasurement.ForbsCollectedInd = rm.ForbsCollected;
            rangeMeasurement.ForbsOvenDryWeight = rm.ForbsWeight.SingleDecimal();
            rangeMeasurement.GraminoidsCollectedInd = rm.GraminoidsCollected;
            rangeMeasurement.GraminoidsOvenDryWeight = rm.GraminoidsWeight.SingleDecimal();
            rangeMeasurement.PlotSegmentCode = rm.PlotSegment.EmptyAsNull();
            rangeMeasurement.RangeMeasurementGuid = rm.Id;
            rangeMeasurement.RangeMicroPlots = Mapper.Map<ICollection<Object.RangeMicroPlot>>(rm.RangeMicroPlots);
        }
    }
}
