/*
 * Holds one row of a biogeoclimatic lookup query. Map fills it from the row's column values in a
 * fixed positional order and returns how many columns it used, so a subclass can go on reading
 * from that index.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    using Core;
    using ORM.Entity;

    public class BioGeoClimaticQm :
        SYDAFEN.Common.ORM.Entity.IQueryModel
    {
        public string HotKey { get; set; }
        public int Id { get; set; }
        public string NaturalDisturbance { get; set; }
        public string Notes { get; set; }
        public string Phase { get; set; }
        public string PhaseName { get; set; }
        public int? Sort { get; set; }
        public string Subzone { get; set; }
        public string SubzoneName { get; set; }
        public string Variant { get; set; }
        public string VariantName { get; set; }
        public string Zone { get; set; }
        public string ZoneName { get; set; }

        /// <summary>
        /// Reads 13 columns by position and returns 13. The order is Id, Zone, Subzone, Variant,
        /// Phase, NaturalDisturbance, the four name columns, Notes, Sort, HotKey, which differs
        /// from the property order, so the select list must follow it. Columns cast without
        /// DbNullable must hold a value, because casting DBNull to string or int throws
        /// InvalidCastException.
        /// </summary>
        public virtual int Map(object[] results)
        {
            int i = 0;
            this.Id = (int)results[i++];
            this.Zone = (string)results[i++];
            this.Subzone = (string)results[i++];
            this.Variant = (string)results[i++].DbNullable();
            this.Phase = (string)results[i++].DbNullable();
            this.NaturalDisturbance = (string)results[i++];
            this.ZoneName = (string)results[i++];
            this.SubzoneName = (string)results[i++];
            this.VariantName = (string)results[i++].DbNullable();
            this.PhaseName = (string)results[i++].DbNullable();
            this.Notes = (string)results[i++].DbNullable();
            this.Sort = (int?)results[i++].DbNullable();
            this.HotKey = (string)results[i++].DbNullable();
            return i;
        }
    }
}
