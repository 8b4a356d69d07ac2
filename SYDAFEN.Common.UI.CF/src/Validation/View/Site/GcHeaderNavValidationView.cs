/*
 * Base class for validation views reported under the view name "Gc Header Nav". Subclasses supply
 * the Type, and View is virtual.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.ViewModel.ViewModel.Site;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class GcHeaderNavValidationView : IValidationView
    {
        public abstract Type Type { get; }
        public virtual string View { get { return "Gc Header Nav"; } }
    }
}
