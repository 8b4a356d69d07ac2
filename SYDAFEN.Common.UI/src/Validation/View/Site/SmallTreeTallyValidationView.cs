/*
 * Abstract validation view named "Small Tree Dot Tally"; each subclass supplies the Type that
 * implements it.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class SmallTreeTallyValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View => "Small Tree Dot Tally";
    }
}
