/*
 * Copies plot corner azimuth, distance, number and identifier between the domain PlotCorner and
 * the data transfer Object.PlotCorner, with one converter per direction. Mappings pairs each
 * source/target type key with its converter. Each converter casts its two arguments and writes
 * fields onto the target it is given rather than creating a new one.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class PlotCornerMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(PlotCorner), typeof(Object.PlotCorner)), DomainToDataTransfer},
                {new MapKey(typeof(Object.PlotCorner), typeof(PlotCorner)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.PlotCorner plotCorner = (Object.PlotCorner) dataTransfer;
            PlotCorner pc = (PlotCorner) domain;

            pc.Azimuth = plotCorner.CornerAzimuth;
            pc.Distance = plotCorner.CornerDistance;
            pc.Id = plotCorner.PlotCornerGuid;
            pc.Number = plotCorner.CornerNumber;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            PlotCorner pc = (PlotCorner) domain;
            Object.PlotCorner plotCorner = (Object.PlotCorner) dataTransfer;

            // Outbound, Azimuth, Distance and Number are unwrapped with .Value, so the domain
            // corner is expected to have all three set; inbound, the values are assigned as they
            // come.
            plotCorner.CornerAzimuth = pc.Azimuth.Value;
            plotCorner.CornerDistance = pc.Distance.Value;
            plotCorner.PlotCornerGuid = pc.Id;
            plotCorner.CornerNumber = pc.Number.Value;
        }
    }
}
