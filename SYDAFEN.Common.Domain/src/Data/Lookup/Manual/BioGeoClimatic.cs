/*
 * Plain lookup row holding Zone, Subzone, Variant and Phase codes, each beside its name, plus
 * NaturalDisturbance and Notes. It does not derive from BaseData and keeps its own int Id.
 */
namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class BioGeoClimatic
    {
        public int Id { get; set; }
        public string NaturalDisturbance { get; set; }
        public string Notes { get; set; }
        public string Phase { get; set; }
        public string PhaseName { get; set; }
        public string Subzone { get; set; }
        public string SubzoneName { get; set; }
        public string Variant { get; set; }
        public string VariantName { get; set; }
        public string Zone { get; set; }
        public string ZoneName { get; set; }
    }
}
