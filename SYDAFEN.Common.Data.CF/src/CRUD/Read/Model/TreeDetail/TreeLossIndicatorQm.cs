/*
 * Holds one tree loss indicator row read for a tree measurement. Map lets the Id query model
 * consume its leading columns first, then reads this model's columns from the index the base
 * returns.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    using Core;
    using TreeMeasurement;

    public class TreeLossIndicatorQm :
        IdQueryModel
    {
        public string Code { get; set; }
        public string Form { get; set; }
        public string FormSeverityImpact { get; set; }
        public int? Frequency { get; set; }
        public float? IndicatorWidth { get; set; }
        public float? LocationFrom { get; set; }
        public float? LocationTo { get; set; }
        public string Scar { get; set; }
        public int? StemsBelowDbh { get; set; }
        public string StemScar { get; set; }
        public string StemScarSeverity { get; set; }
        public string TreeLossIndicatorLocation { get; set; }
        public System.Guid TreeMeasurementId { get; set; }

        /// <summary>
        /// Reads 13 columns after the base ones, starting with TreeMeasurementId, and returns the
        /// base index plus 13; if the base used one column, the result is 14. Unboxing to a
        /// nullable type needs the exact boxed type, so a float? column must arrive as a boxed
        /// float and not a double. TreeMeasurementId has no DbNullable, so that column must hold a
        /// Guid.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            this.TreeMeasurementId = (System.Guid)results[i++];
            this.LocationFrom = (float?)results[i++].DbNullable();
            this.LocationTo = (float?)results[i++].DbNullable();
            this.Code = (string)results[i++].DbNullable();
            this.Form = (string)results[i++].DbNullable();
            this.FormSeverityImpact = (string)results[i++].DbNullable();
            this.Frequency = (int?)results[i++].DbNullable();
            this.IndicatorWidth = (float?)results[i++].DbNullable();
            this.Scar = (string)results[i++].DbNullable();
            this.StemsBelowDbh = (int?)results[i++].DbNullable();
            this.StemScar = (string)results[i++].DbNullable();
            this.StemScarSeverity = (string)results[i++].DbNullable();
            this.TreeLossIndicatorLocation = (string)results[i++].DbNullable();
            return i;
        }
    }
}
