/*
 * Describes one repository change: the path, whether it was added or removed, and an identifier.
 * Unlike the other two values, the identifier can be reassigned after construction.
 */
namespace SYDAFEN.Common.Utility.IO.Repository
{
    public class RepositoryChangePayload
    {
        public RepositoryChangePayload(string path, RepositoryChangeType changeType, RepositoryIdentifier identifier)
        {
            Path = path;
            ChangeType = changeType;
            RepositoryIdentifier = identifier;
        }
        public RepositoryChangeType ChangeType { get; private set; }
        public string Path { get; private set;  }
        public RepositoryIdentifier RepositoryIdentifier { get; set; }
    }
}
