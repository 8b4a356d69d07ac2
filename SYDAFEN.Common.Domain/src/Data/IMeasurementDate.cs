/*
 * Lets any type expose an optional, settable measurement date.
 */
using System;

namespace SYDAFEN.Common.Domain.Data
{
    public interface IMeasurementDate
    {
        DateTime? MeasurementDate { get; set; }
    }
}
