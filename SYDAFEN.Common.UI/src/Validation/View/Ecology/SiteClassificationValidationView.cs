/*
 * Abstract validation view whose overridable View label is "Site Classification"; subclasses
 * supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SiteClassificationValidationView : IValidationView
    {
        public virtual string View => "Site Classification";

        public abstract Type Type { get; }
    }
}
