/*
 * Plain lookup row pairing the BafDisplay text with its float BafValue, plus Band, HotKey, the two
 * PlotRadiusFactor strings and an optional sort position.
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
