/*
 * Base class for validation views reported under the view name "Site Classification". Subclasses
 * supply the Type, and View is virtual.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.ViewModel.ViewModel.Ecology;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SiteClassificationValidationView : IValidationView
    {
        public abstract Type Type { get; }
        public virtual string View { get { return "Site Classification"; } }
    }
}
