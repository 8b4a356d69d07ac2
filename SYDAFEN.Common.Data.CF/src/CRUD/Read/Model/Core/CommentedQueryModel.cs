/*
 * Adds Comments to the Id read: after base.Map takes slot 0, Comments is read from slot 1 and 2 is
 * returned.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public abstract class CommentedQueryModel : IdQueryModel
    {
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            int index = base.Map(results);
            Comments = (string)results[index++].DbNullable();
            return index;
        }
    }
}
