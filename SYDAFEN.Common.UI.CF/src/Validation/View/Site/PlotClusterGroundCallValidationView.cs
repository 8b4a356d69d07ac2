/*
 * Abstract validation view whose View property returns a constant label. Each concrete subclass
 * must supply the Type it validates, and it can override the label if needed.
 */
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Site.PlotCluster;
using SYDAFEN.Common.UI.Utility.PropertyPageManager;
using SYDAFEN.Common.ViewModel.PropertyPages;
using SYDAFEN.Common.ViewModel.Site.GroundCall;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class PlotClusterGroundCallValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return "Plot Cluster Ground Call"; }
        }
    }
}
