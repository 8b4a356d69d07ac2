namespace SYDAFEN.Mobile.UI.Validation.Site
{
    #region Using

    using System;

    using SYDAFEN.Common.UI.Validation.View.Site;
    using SYDAFEN.Mobile.UI.Forms.Site;

    #endregion

    /// <summary>
    /// This class represents the MobileGPS Stump Form
    /// </summary>
    public class FormStumpTallyValidationView : StumpTallyValidationView
    {
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public override Type Type
        {
            get
            {
                // The validation view is tied to this form type, so replacing or renaming
                // FormStumpTally needs this return changed with it.
                return typeof(FormStumpTally);
            }
        }
    }
}
