/*
 * Exposes an optional section number for a member, which may be null.
 */
namespace SYDAFEN.Common.Processor.View.Core
{
    public interface ISectionMember
    {
        int? Section { get; }
    }

    

}
