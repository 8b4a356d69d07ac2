/*
 * Binds the shared HeightCalcDlg to "Height Calc" through ViewMetadata; all of its settings come
 * from HeightCalcViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(HeightCalcDlg), "Height Calc")]
    public class HeightCalcDlgMetadata : HeightCalcViewMetadata
    {
    }
}
