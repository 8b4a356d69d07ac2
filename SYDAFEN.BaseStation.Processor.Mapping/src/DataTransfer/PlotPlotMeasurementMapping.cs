/*
 * Seeds a PlotMeasurement from a domain Plot by copying its category, number, identifier and site
 * identifier. Only this one direction is registered, so nothing here maps a measurement back to a
 * plot.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class PlotPlotMeasurementMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Plot), typeof(PlotMeasurement)), DomainPlotToPlotMeasurement}
            };

        /// <summary>
        /// Despite the parameter name, the target is the domain PlotMeasurement, not a data
        /// transfer object.
        /// </summary>
        public void DomainPlotToPlotMeasurement(object domain, object dataTransfer)
        {
            Plot plot = (Plot) domain;
            PlotMeasurement plotMeasurement = (PlotMeasurement) dataTransfer;

            plotMeasurement.Category = plot.Category;
            plotMeasurement.PlotNumber = plot.Number;
            plotMeasurement.PlotId = plot.Id;
            plotMeasurement.SiteId = plot.SiteId;
        }
    }
}
