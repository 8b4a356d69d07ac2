/*
 * Holds one stump tally row read from a query result. Map lets the base class consume its leading
 * columns first, then reads thirteen more in a fixed order, so the query's column order must
 * match.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class StumpTallyQm : IdQueryModel
    {
        #region Properties

        public string BarkRetention { get; set; }
        public string Comments { get; set; }
        public string DamageAgent { get; set; }
        public float? DiameterInsideBark { get; set; }
        public float? DiameterOutsideBark { get; set; }
        public int? Frequency { get; set; }
        public float? Length { get; set; }
        public System.Guid PlotMeasurementId { get; set; }
        public int? SoundWoodPercent { get; set; }
        public string TreeSpecies { get; set; }
        public string WildlifeSpecies { get; set; }
        public string WildlifeUse { get; set; }
        public string WoodCondition { get; set; }

        #endregion

        #region Methods

        public override int Map(object[] results)
        {
            // The base returns the next unread index, so these columns start right after whatever
            // the base consumed.
            var index = base.Map(results);

            // Text columns fall back to an empty string, so these properties never hold null after
            // Map.
            Comments = (string) results[index++].DbNullable() ?? string.Empty;

            // Cast without null handling, so this column must always hold a value.
            PlotMeasurementId = (System.Guid) results[index++];

            BarkRetention = (string) results[index++].DbNullable() ?? string.Empty;

            DamageAgent = (string) results[index++].DbNullable() ?? string.Empty;

            // Numeric columns keep null rather than defaulting to zero.
            DiameterInsideBark = (float?) results[index++].DbNullable();

            DiameterOutsideBark = (float?) results[index++].DbNullable();

            Frequency = (int?)results[index++].DbNullable();

            Length = (float?) results[index++].DbNullable();

            SoundWoodPercent = (int?)results[index++].DbNullable();

            TreeSpecies = (string) results[index++].DbNullable() ?? string.Empty;

            WildlifeSpecies = (string) results[index++].DbNullable() ?? string.Empty;

            WildlifeUse = (string) results[index++].DbNullable() ?? string.Empty;

            WoodCondition = (string) results[index++].DbNullable() ?? string.Empty;

            return index;
        }

        #endregion
    }
}
