// Stands in for Crystal Reports' CrystalDecisions.Shared print, parameter and request types that the
// BaseStation reports and their generated wrappers name.
namespace CrystalDecisions.Shared
{
    public enum PrinterDuplex { Default, Simplex, Vertical, Horizontal }

    public class PrintLayoutSettings
    {
    }

    public interface IParameterField
    {
        string Name { get; }
    }

    public class RequestContext
    {
    }
}
