/*
 * Maps one log row. After Id, it reads the measurement link, log number and last-log flag as
 * required values, then grade, percent sound, length and defects as nullable ones, and returns 8,
 * the number of columns consumed.
 */
using System;

using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    internal class LogAssessmentQm : IdQueryModel
    {
        public string Defects { get; set; }

        public string Grade { get; set; }

        public bool IsLastLog { get; set; }

        public float? Length { get; set; }

        public int LogNumber { get; set; }

        public int? PercentSound { get; set; }

        public Guid VriTreeMeasurementId { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);
            VriTreeMeasurementId = (Guid) results[index++];
            LogNumber = (int) results[index++];
            IsLastLog = (bool) results[index++];
            // From here on a DBNull cell maps to null, while a DBNull in any of the three columns
            // above fails its cast.
            Grade = (string) results[index++].DbNullable();
            PercentSound = (int?) results[index++].DbNullable();
            Length = (float?) results[index++].DbNullable();
            Defects = (string) results[index++].DbNullable();
            return index;
        }
    }
}
