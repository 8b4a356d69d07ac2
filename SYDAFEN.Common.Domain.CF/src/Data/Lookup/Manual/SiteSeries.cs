/*
 * Declares an empty class with no members or behavior.
 */
namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class SiteSeries
    {
    }
}
