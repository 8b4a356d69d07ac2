/*
 * Holds one stump tally row and fills it from a positional result array after the base class's
 * columns. Map reads thirteen columns in a fixed order. Null strings become empty strings and
 * numeric measurements stay nullable, so PlotMeasurementId is the only column that must hold a
 * value.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class StumpTallyQm : IdQueryModel
    {
        public string BarkRetention { get; set; }

        public string Comments { get; set; }

        public string DamageAgent { get; set; }

        public float? DiameterInsideBark { get; set; }

        public float? DiameterOutsideBark { get; set; }

        public int? Frequency { get; set; }

        public float? Length { get; set; }

        public Guid PlotMeasurementId { get; set; }

        public int? SoundWoodPercent { get; set; }

        public string TreeSpecies { get; set; }

        public string WildlifeSpecies { get; set; }

        public string WildlifeUse { get; set; }

        public string WoodCondition { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);
            // Comments is read before PlotMeasurementId, which follows the query's column order
            // rather than the property order. The ?? fallback leaves every string property
            // non-null after Map.
            Comments = (string)results[index++].DbNullable() ?? string.Empty;
            // Unboxed directly, so a null or non-Guid value in this column throws.
            PlotMeasurementId = (Guid)results[index++];
            BarkRetention = (string)results[index++].DbNullable() ?? string.Empty;
            DamageAgent = (string)results[index++].DbNullable() ?? string.Empty;
            DiameterInsideBark = (float?)results[index++].DbNullable();
            DiameterOutsideBark = (float?)results[index++].DbNullable();
            Frequency = (int?)results[index++].DbNullable();
            Length = (float?)results[index++].DbNullable();
            SoundWoodPercent = (int?)results[index++].DbNullable();
            TreeSpecies = (string)results[index++].DbNullable() ?? string.Empty;
            WildlifeSpecies = (string)results[index++].DbNullable() ?? string.Empty;
            WildlifeUse = (string)results[index++].DbNullable() ?? string.Empty;
            WoodCondition = (string)results[index++].DbNullable() ?? string.Empty;

            return index;
        }
    }
}
