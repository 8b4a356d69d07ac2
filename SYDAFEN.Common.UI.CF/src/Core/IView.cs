/*
 * Lets a view receive command keys and return a bool to its caller.
 */
namespace SYDAFEN.Common.UI.Core
{
    using System.Windows.Forms;

    public interface IView
    {
        bool OnCommandKey(Keys k);
    }
}
