/*
 * Registers view metadata for the succession history form under Succession History, inheriting
 * every setting from SuccessionHistoryViewMetadata unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(FormSuccessionHistory), "Succession History")]
    public class FormSuccessionHistoryMetadata : SuccessionHistoryViewMetadata
    {
    }
}
