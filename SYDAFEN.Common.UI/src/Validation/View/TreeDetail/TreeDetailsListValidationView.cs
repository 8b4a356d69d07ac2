/*
 * Abstract validation view named "Tree Details List", the same name the tree detail mapping keys
 * use as source or target. Each subclass supplies the Type.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.View.TreeDetail
{
    public abstract class TreeDetailsListValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View => "Tree Details List";
    }
}
