/*
 * Holds per-species maximum age, diameter and height, plus a height-to-diameter ratio, as plain
 * serializable auto-properties.
 */
namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    [System.Serializable()]
    public class DimensionLimits
    {
        public float HtDbhRatio { get; set; }

        public int MaxAge { get; set; }

        public float MaxDbh { get; set; }

        public float MaxHt { get; set; }

        public string Species { get; set; }
    }
}
