/*
 * Links the net factor dialog to view metadata named "Net Factor", adding nothing to its base
 * class.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(PcNetFactorDlg), "Net Factor")]
    public class NetFactorDlgMetadata : NetFactorViewMetadata
    {
        #region Constructors

        public NetFactorDlgMetadata()
        {
        }

        #endregion
    }
}
