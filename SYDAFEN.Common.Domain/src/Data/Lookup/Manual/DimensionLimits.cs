/*
 * Serializable per-Species row of MaxAge, MaxDbh, MaxHt and HtDbhRatio limits, kept outside the
 * BaseData hierarchy.
 */
using System;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    [Serializable]
    public class DimensionLimits
    {
        public float HtDbhRatio { get; set; }

        public int MaxAge { get; set; }

        public float MaxDbh { get; set; }

        public float MaxHt { get; set; }

        public string Species { get; set; }
    }
}
