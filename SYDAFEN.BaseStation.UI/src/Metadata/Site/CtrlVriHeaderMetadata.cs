/*
 * Binds the VRI header control to "Vri Header" through ViewMetadata; it adds only a constructor
 * that passes its dependency to the base.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.BaseStation.UI.Controls.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlVriHeader), "Vri Header")]
    public class CtrlVriHeaderMetadata : VriHeaderVmViewMetadata
    {
        #region Constructors

        /// <summary>
        /// Passes the IDataGlobal straight to VriHeaderVmViewMetadata, so whatever builds this
        /// class must be able to supply one.
        /// </summary>
        public CtrlVriHeaderMetadata(IDataGlobal dataGlobal) : base(dataGlobal)
        {
        }

        #endregion

   }
}
