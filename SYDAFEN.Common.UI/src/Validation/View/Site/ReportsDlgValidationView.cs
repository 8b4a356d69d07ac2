/*
 * Abstract validation view named "Reports"; each subclass supplies the Type that implements it.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
  public abstract class ReportsDlgValidationView : IValidationView {
    public abstract Type Type { get; }

    public virtual string View => "Reports";
  }
}
