/*
 * Turns any number of values into a single display string.
 */
namespace SYDAFEN.Common.Utility.Format
{
    public interface IValueFormatter
    {
        string Display(params object[] obj);
    }
}
