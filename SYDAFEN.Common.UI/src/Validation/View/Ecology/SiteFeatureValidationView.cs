/*
 * Abstract validation view whose overridable label is "Site Feature Assessment"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SiteFeatureValidationView : IValidationView
    {
        public virtual string View => "Site Feature Assessment";

        public abstract Type Type { get; }
    }
}
