using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    /// <summary>
    /// Tree and Shrub Validation Resolver to model the view resolver that switches between Shrub and Tree
    /// </summary>
    public class FormTreeAndShrubValidationView : TreeAndShrubValidationView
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
            // Ties the shared tree-and-shrub validation view to the handheld form it opens.
            get { return typeof(FormTreeAndShrub); }
        }
    }
}
