/*
 * Plain data record for one basal area factor entry: display text, float value, band, hot key, two
 * plot radius factors held as strings, and an optional sort order.
 */
namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class BasalAreaFactorValue
    {
        public string BafDisplay { get; set; }
        public float BafValue { get; set; }
        public string Band { get; set; }
        public string HotKey { get; set; }
        public int Id { get; set; }
        public string PlotRadiusFactorToCenter { get; set; }
        public string PlotRadiusFactorToFace { get; set; }
        public int? Sort { get; set; }
    }
}
