/*
 * Groups measurement-type bits together. TreeMeasurement is the four auxiliary bits plus TM: 15 |
 * 524288 = 524303.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum PlotMeasurementTypeCategory
    {
        TreeMeasurement = (int)(PlotMeasurementType.AuxE | PlotMeasurementType.AuxN | PlotMeasurementType.AuxS | PlotMeasurementType.AuxW | PlotMeasurementType.TM)
    }
}
