/*
 * Abstract base that ties validation to the "Reports" view name; each subclass supplies the
 * validated Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class ReportsDlgValidationView : IValidationView
    {
        public virtual string View
        {
            get { return "Reports"; }
        }

        public abstract Type Type { get; }
    }
}
