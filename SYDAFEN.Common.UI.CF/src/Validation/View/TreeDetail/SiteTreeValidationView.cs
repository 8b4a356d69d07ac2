/*
 * Base for tree detail validation views. Subclasses supply the validated Type, and View reports
 * "Sample Tree" unless a subclass overrides it.
 */
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.Validation.ViewModel.TreeDetail;
using System;

namespace SYDAFEN.Common.UI.Validation.View.TreeDetail
{
    public abstract class SiteTreeValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual String View
        {
            get { return "Sample Tree"; }
        }
    }
}
