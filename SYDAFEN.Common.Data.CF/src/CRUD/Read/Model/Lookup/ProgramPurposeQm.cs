/*
 * Holds one program purpose row and fills it from a result array, reading four columns by position
 * after those the base model consumes and returning the next unread index.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
    public class ProgramPurposeQm : IdQueryModel
    {
        [LookupSource("BusinessProgram")]
        public string BusinessProgram { get; set; }
        public string HotKey { get; set; }
        [LookupSource("SitePurposeType")]
        public string SitePurposeType { get; set; }
        public int? Sort { get; set; }

        public override int Map(object[] results)
        {
            var c = base.Map(results);

            //add inner properties
            BusinessProgram = (string)results[c++];
            // Unlike Sort and HotKey, this column and BusinessProgram are cast directly with no
            // DbNullable, so a DBNull in either would throw InvalidCastException.
            SitePurposeType = (string) results[c++];
            Sort = (int?) results[c++].DbNullable();
            HotKey = (string) results[c++].DbNullable();

            return c;
        }
    }
}
