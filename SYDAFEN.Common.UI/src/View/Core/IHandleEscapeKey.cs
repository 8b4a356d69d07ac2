namespace SYDAFEN.Common.UI.View.Core
{
    /// <summary>
    /// Implement this interface to gain control and optionally handle Escape Key by container having the form.
    /// </summary>
    public interface IHandleEscapeKey
    {
        /// <summary>
        /// Override and return false to prevent container's close operation to occur, true otherwise.
        /// </summary>
        bool HandleEscapeKey();
    }

}
