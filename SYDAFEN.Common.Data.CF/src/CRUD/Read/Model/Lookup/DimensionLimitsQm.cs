/*
 * Holds one row of species dimension limits, filled by position from a query result array.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class DimensionLimitsQm : IQueryModel
    {
        public float HtDbhRatio { get; set; }
        public int MaxAge { get; set; }
        public float MaxDbh { get; set; }
        public float MaxHt { get; set; }
        public string Species { get; set; }

        #region IQueryModel Members

        public virtual int Map(object[] results)
        {
            // Columns must arrive as Species, MaxAge, MaxHt, MaxDbh, HtDbhRatio; each unboxing
            // cast throws if the boxed type differs, such as a double for a float, or the value is
            // DBNull.
            var i = 0;
            Species = (string)results[i++];
            MaxAge = (int)results[i++];
            MaxHt = (float)results[i++];
            MaxDbh = (float)results[i++];
            HtDbhRatio = (float)results[i++];

            return i;
        }

        #endregion
    }
}
