/*
 * Maps one loss-indicator row for a tree measurement. After Id, Map reads the owning tree
 * measurement key as a required Guid, then twelve columns that all pass through DbNullable, so any
 * of them may be DBNull and comes back null. The columns must appear in the order of the
 * assignments, and 14 is returned.
 */
using System;

using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    public class TreeLossIndicatorQm : IdQueryModel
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

        public Guid TreeMeasurementId { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);

            // Position 1 is unboxed directly, so a DBNull here throws instead of giving an empty
            // key.
            TreeMeasurementId = (Guid) results[index++];
            // The location range is read as from, then to, and the code sets no ordering between
            // the two values.
            LocationFrom = (float?) results[index++].DbNullable();
            LocationTo = (float?) results[index++].DbNullable();
            Code = (string) results[index++].DbNullable();
            Form = (string) results[index++].DbNullable();
            FormSeverityImpact = (string) results[index++].DbNullable();
            Frequency = (int?) results[index++].DbNullable();
            IndicatorWidth = (float?) results[index++].DbNullable();
            Scar = (string) results[index++].DbNullable();
            StemsBelowDbh = (int?) results[index++].DbNullable();
            StemScar = (string) results[index++].DbNullable();
            StemScarSeverity = (string) results[index++].DbNullable();
            TreeLossIndicatorLocation = (string) results[index++].DbNullable();

            return index;
        }
    }
}
