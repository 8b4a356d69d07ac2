/*
 * Binds the leading species list dialog to "Leading Species List" through ViewMetadata; all of its
 * settings come from LeadingSpeciesVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(CmiLeadingSpeciesListDlg), "Leading Species List")]
    public class CtrlCmiLeadingSpeciesListMetadata : LeadingSpeciesVmViewMetadata
    {
    }
}
