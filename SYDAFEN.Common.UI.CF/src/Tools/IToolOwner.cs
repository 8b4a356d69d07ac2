/*
 * Lets an owner report whether it has a tool.
 */
namespace SYDAFEN.Common.UI.Tools
{
    public interface IToolOwner
    {
        bool HasTool { get; }
    }
}
