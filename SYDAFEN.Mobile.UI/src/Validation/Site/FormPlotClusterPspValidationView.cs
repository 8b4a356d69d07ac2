/*
 * Ties the PSP plot cluster validation view to the FormPlotClusterPsp form by overriding Type and
 * keeping all other base behavior.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    public class FormPlotClusterPspValidationView : PlotClusterPspValidationView
    {
        public override Type Type
        {
            get { return typeof (Forms.Site.FormPlotClusterPsp); }
        }
    }
}
