/*
 * Closes the generic lookup model over string values and adds no members of its own.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class StringLookupQm : LookupQm<string>
    {
    }
}
