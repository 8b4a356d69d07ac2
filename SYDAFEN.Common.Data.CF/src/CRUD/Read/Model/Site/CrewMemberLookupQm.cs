/*
 * Fills a crew member lookup row from a query result array: the base Map reads the leading
 * columns, then Name and a possibly null Abbreviation, returning the next index.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    public class CrewMemberLookupQm : CommentedQueryModel
    {
        public string Name { get; set; }
        public string Abbreviation { get; set; }

        public override int Map(object[] results)
        {
            //Id, Name, Abbreviation
            int i = base.Map(results);
            Name = (string)results[i++];
            Abbreviation = (string)(results[i++].DbNullable());

            return i;
        }
    }
}
