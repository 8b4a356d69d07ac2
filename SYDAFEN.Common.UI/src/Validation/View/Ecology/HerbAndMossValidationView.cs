/*
 * Abstract validation view with the overridable label "Herb And Moss"; subclasses supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class HerbAndMossValidationView : IValidationView
    {
        public virtual string View => "Herb And Moss";

        public abstract Type Type { get; }
    }
}
