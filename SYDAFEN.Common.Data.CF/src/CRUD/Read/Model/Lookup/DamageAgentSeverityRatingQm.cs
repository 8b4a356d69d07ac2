/*
 * Holds one damage agent severity rating row and fills it from a result array, reading its columns
 * by position right after the columns the base model consumes, then returning the next unread
 * index.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class DamageAgentSeverityRatingQm : IdQueryModel
    {
        public string DamageAgent { get; set; }
        public string DamageAgentSeverity { get; set; }
        public string HotKey { get; set; }
        public int? Sort { get; set; }
        public string TreeLossIndicator { get; set; }
        

        public override int Map(object[] results)
        {
            var c = base.Map(results);

            //add inner properties
            DamageAgent = (string)results[c++];
            // TreeLossIndicator is read before DamageAgentSeverity, so the positions must follow
            // the query's column order rather than the property order.
            TreeLossIndicator = (string)results[c++].DbNullable();
            DamageAgentSeverity = (string)results[c++];
            Sort = (int?)results[c++].DbNullable();
            HotKey = (string)results[c++].DbNullable();

            return c;
        }
    }
}
