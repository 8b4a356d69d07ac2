/*
 * Extends the shared settings contract with a printer name that can be read and written.
 */
using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.BaseStation.UI.Properties
{
    public interface IUserSettings : ISettings
    {
        string PrinterName { get; set; }
    }
}
