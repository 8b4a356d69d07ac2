/*
 * Abstract validation view whose overridable View label is "Surface Substrate"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SurfaceSubstrateValidationView : IValidationView
    {
        public virtual string View => "Surface Substrate";

        public abstract Type Type { get; }
    }
}
