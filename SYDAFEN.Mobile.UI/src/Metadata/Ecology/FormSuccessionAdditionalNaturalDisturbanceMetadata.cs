/*
 * Ties FormSuccessionHistoryNaturalDisturbance, whose name differs from this class's, to
 * SuccessionHistoryNaturalDisturbanceViewMetadata under the attribute's label, adding no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Ecology.FormSuccessionHistoryNaturalDisturbance), "Succession Additional Natural Disturbance")]
    public class FormSuccessionAdditionalNaturalDisturbanceMetadata : SuccessionHistoryNaturalDisturbanceViewMetadata
    {
    }
}
