/*
 * Describes one repository change. Path and change type are fixed at construction, but the
 * repository identifier stays settable so it can be filled in after being passed as null.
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
        public string Path { get; private set; }

        public RepositoryIdentifier RepositoryIdentifier { get; set; }
    }
}
