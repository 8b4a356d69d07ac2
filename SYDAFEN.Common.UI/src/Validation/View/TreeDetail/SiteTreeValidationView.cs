/*
 * Abstract validation view named "Sample Tree", the same name the Tree Details List mapping uses
 * as its target. Each subclass supplies the Type.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.View.TreeDetail
{
    public abstract class SiteTreeValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View => "Sample Tree";
    }
}
