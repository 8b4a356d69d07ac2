namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    using System;
    using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
    using SYDAFEN.Common.UI.Validation.View.Ecology;
    using SYDAFEN.Mobile.UI.Forms.Ecology;

    /// <summary>The validation view when notifying the Ecology changes to the UI.</summary>
    public class FormSuccessionAdditionalNaturalDisturbanceValidationView : SuccessionHistoryNaturalDisturbanceValidationView
    {
        #region Public Properties

        /// <summary>Gets the type of form being validated.</summary>
        public override Type Type => typeof(FormSuccessionHistoryNaturalDisturbance);
        #endregion
    }
}
