/*
 * Like the commented model, but the comments column after Id is cast directly, so a DBNull cell
 * there makes the cast throw.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public abstract class RequiredCommentedQueryModel : IdQueryModel
    {
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);

            Comments = (string) results[index++];

            return index;
        }
    }
}
