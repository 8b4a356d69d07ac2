/*
 * Abstract validation view with the overridable label "Shrubs"; subclasses must supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class ShrubsValidationView : IValidationView
    {
        public virtual string View => "Shrubs";

        public abstract Type Type { get; }
    }
}
