/*
 * Registers view metadata for the Gc header navigation form, taking all settings from
 * GcHeaderNavVmViewMetadata unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormGcHeaderNav), "Gc Header Nav")]
    public class FormGcHeaderNavMetadata : GcHeaderNavVmViewMetadata
    {
    }
}
