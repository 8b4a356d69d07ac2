/*
 * Base for coarse woody debris validation views. Subclasses supply the validated Type, and View
 * reports "Coarse Woody Debris" unless a subclass overrides it.
 */
using SYDAFEN.Common.UI.Validation.Core;
using System;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class CoarseWoodyDebrisValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual String View
        {
            get { return "Coarse Woody Debris"; }
        }
    }
}
