/*
 * Base for VRI plot cluster validation views. Subclasses supply Type, and the view name defaults
 * to "Plot Cluster Vri" unless overridden.
 */
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class PlotClusterVriValidationView : IValidationView
    {
        public abstract System.Type Type { get; }
        public virtual string View
        {
            get { return "Plot Cluster Vri"; }
        }
    }
}
