/*
 * Base for plot cluster validation views. Subclasses supply Type, and the view name defaults to
 * "Plot Cluster Cmi" unless overridden.
 */
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class PlotClusterValidationView : IValidationView
    {
        public abstract System.Type Type { get; }
        public virtual string View
        {
            get { return "Plot Cluster Cmi"; }
        }
    }
}
