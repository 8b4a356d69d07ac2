using System;
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    /// <summary>
    /// Default Validation View that describes methods casting controls to and from their base types
    /// </summary>
    public class FormGcHeaderNavValidationView : GcHeaderNavValidationView
    {
        /// <summary>
        /// Gets Type of View.
        /// I cant think of a better way to do this currently.
        /// </summary>
        /// <value>
        /// The type of the view.
        /// </value>
        public override Type Type
        {
            // Ties the shared header-nav validation view to the handheld form it opens.
            get { return typeof(FormGcHeaderNav); }
        }
    }
}
