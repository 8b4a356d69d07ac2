/*
 * Supplies view metadata for the validation list form, with its label, tag and tooltip all
 * starting empty.
 */
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;


namespace SYDAFEN.Mobile.UI.Metadata.Core
{
    public class ValidationListViewMetadata : ViewMetadata
    {
        #region Constructors

        public ValidationListViewMetadata()
        {
            Label = string.Empty;
            // Tag and the tooltip both take the empty label, so none of the three carries text
            // until changed.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }
        #endregion
    }

    [ViewMetadata(typeof(FormValidationList), "Validations")]
    public class FormValidationListMetadata : ValidationListViewMetadata
    {
    }
}
