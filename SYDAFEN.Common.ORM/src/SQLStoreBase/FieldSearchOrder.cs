/*
 * Two sort directions for ordering by a field: ascending or descending.
 */
namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    public enum FieldSearchOrder
    {
        Ascending,
        Descending
    }
}
