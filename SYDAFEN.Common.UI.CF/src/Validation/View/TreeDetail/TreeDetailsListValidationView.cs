/*
 * Abstract validation view; subclasses supply Type, while the View property returns a constant
 * name they can override.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.TreeDetail
{

    public abstract class TreeDetailsListValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return @"Tree Details List"; }
        }
    }
}
