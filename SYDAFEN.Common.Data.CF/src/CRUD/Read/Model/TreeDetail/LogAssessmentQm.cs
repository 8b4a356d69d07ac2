/*
 * Holds one log assessment row from a read query and fills itself from a flat array of column
 * values, continuing from the position where the base query model stops reading.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    class LogAssessmentQm : Core.IdQueryModel
    {
        #region Properties

        public string Defects { get; set; }
        public string Grade { get; set; }
        public bool IsLastLog { get; set; }
        public float? Length { get; set; }
        public int LogNumber { get; set; }
        public int? PercentSound { get; set; }
        public Guid VriTreeMeasurementId { get; set; }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Columns must arrive in the order read here, and the returned index points past Defects
        /// so a derived model could keep reading.
        /// </summary>
        public override int Map(object[] results)
        {
            int count = base.Map(results);

            VriTreeMeasurementId = (Guid) results[count++];
            LogNumber = (int) results[count++];
            IsLastLog = (bool) results[count++];
            Grade = (string) results[count++].DbNullable();
			PercentSound = (int?)results[count++].DbNullable();
			Length = (float?)results[count++].DbNullable();
			Defects = (string)results[count++].DbNullable();

            return count;
        }
        #endregion

        #endregion
    }
}
