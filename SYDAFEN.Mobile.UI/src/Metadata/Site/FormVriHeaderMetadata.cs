/*
 * Binds the FormVriHeader form to the "Vri Header" caption through the shared header view
 * metadata.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormVriHeader), "Vri Header")]
    public class FormVriHeaderMetadata : VriHeaderVmViewMetadata
    {
        #region Constructors

        /// <summary>
        /// The data global is only passed on to the base constructor; this class stores no copy of
        /// it.
        /// </summary>
        public FormVriHeaderMetadata(IDataGlobal dataGlobal) : base(dataGlobal) { }

        #endregion
    }
}
