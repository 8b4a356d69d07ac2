/*
 * Declares an internal tool with one context-taking action, and a public tool-owner query.
 */
namespace SYDAFEN.Common.UI.Tools
{
    internal interface ITool
    {
        void Action( object context);
    }

    public interface IToolOwner
    {
        bool HasTool { get; }
    }
}
