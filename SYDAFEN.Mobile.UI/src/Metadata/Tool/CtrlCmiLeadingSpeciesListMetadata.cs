using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Mobile.UI.Dialogs.Tool;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    /// <summary>
    /// Specifies metadata for the DlgLeadingSpecies
    /// </summary>
    [ViewMetadata(typeof(DlgLeadingSpecies), "Leading Species List")]
    public class CtrlCmiLeadingSpeciesListMetadata : LeadingSpeciesVmViewMetadata
    {

    }
}
