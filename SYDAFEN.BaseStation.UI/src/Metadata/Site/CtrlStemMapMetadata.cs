/*
 * Binds the stem map dialog to the name "Stem Map" through ViewMetadata; all of its settings come
 * from StemMapViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(StemMapDlg), "Stem Map")]
    public class CtrlStemMapMetadata : StemMapViewMetadata
    {
    }
}
