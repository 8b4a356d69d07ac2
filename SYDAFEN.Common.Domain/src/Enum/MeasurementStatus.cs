/*
 * States whether a measurement was taken, and default(MeasurementStatus) is Skipped.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    public enum MeasurementStatus
    {
        Skipped = 0,
        Absent = 1,
        Collected = 2
    }
}
