/*
 * Abstract validation view labelled with a fixed name; subclasses provide Type and may override
 * the View text.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Site.PlotCluster;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class AccessNotesValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return "Access Notes"; }
        }
    }
}
