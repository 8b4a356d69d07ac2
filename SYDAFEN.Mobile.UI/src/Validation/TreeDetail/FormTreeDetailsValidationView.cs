namespace SYDAFEN.Mobile.UI.Validation.TreeDetail
{
    using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
    using System;
    using SYDAFEN.Common.UI.Validation.View.TreeDetail;
    using SYDAFEN.Mobile.UI.Forms.TreeDetail;

    /// <summary>The validation view when notifying the TreeDetail changes to the UI.</summary>
    public class FormTreeDetailsValidationView : TreeDetailsValidationView
    {
        #region Public Properties

        /// <summary>Gets the type of form being validated.</summary>
        public override Type Type => typeof(FormTreeDetails);
        #endregion
    }
}
