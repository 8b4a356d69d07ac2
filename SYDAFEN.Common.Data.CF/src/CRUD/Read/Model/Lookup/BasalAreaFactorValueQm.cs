/*
 * Holds one basal area factor lookup row and fills itself from a positional result array whose
 * column order must match the order Map reads.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class BasalAreaFactorValueQm : IQueryModel
    {
        #region Properties

        public string BafDisplay { get; set; }

        public float BafValue { get; set; }

        public string Band { get; set; }

        public string HotKey { get; set; }

        public int Id { get; set; }

        public string PlotRadiusFactorToCenter { get; set; }

        public string PlotRadiusFactorToFace { get; set; }

        public int? Sort { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reads eight columns in a fixed order starting at index zero and returns eight, the count
        /// consumed, so a caller can continue from there.
        /// </summary>
        public virtual int Map(object[] results)
        {
            var index = 0;

            // Id, BafValue and both plot radius factors are cast directly, so a database null in
            // those columns fails the cast.
            Id = (int)results[index++];

            BafValue = (float) results[index++];

            BafDisplay = (string) results[index++].DbNullable();

            PlotRadiusFactorToCenter = (string) results[index++];

            PlotRadiusFactorToFace = (string) results[index++];

            Band = (string) results[index++].DbNullable();

            Sort = (int?) results[index++].DbNullable();

            HotKey = (string) results[index++].DbNullable();

            return index;
        }

        #endregion
    }
}
