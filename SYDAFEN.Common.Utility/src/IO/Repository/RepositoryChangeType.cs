/*
 * Pairs a before state and an after state for adding and for removing.
 */
namespace SYDAFEN.Common.Utility.IO.Repository
{
    public enum RepositoryChangeType
    {
        Adding,
        Added,
        Removing,
        Removed
    }
}
