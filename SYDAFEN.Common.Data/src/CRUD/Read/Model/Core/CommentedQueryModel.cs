/*
 * Extends the Id mapping with one nullable comments column read right after Id, and returns the
 * next unread position so subclasses can continue from it.
 */
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public abstract class CommentedQueryModel : IdQueryModel
    {
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);

            Comments = (string) results[index++].DbNullable();

            return index;
        }
    }
}
