/*
 * Lists the kinds of site transfer, with values numbered from zero in declaration order.
 */
namespace SYDAFEN.BaseStation.UI.Dialogs.Site
{
    public enum TransferType
    {
        HandheldDelete,
        HostDownload,
        HostUpload,
        HandheldDownload,
        HandheldUpload,
        Delete,
        GroundCallExport,
        GroundCallImport,
        Action
    }
}
