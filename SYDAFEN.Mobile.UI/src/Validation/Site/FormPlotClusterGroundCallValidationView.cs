/*
 * Ties the shared plot cluster ground call validation rules to the mobile form by returning its
 * type from Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    public class FormPlotClusterGroundCallValidationView : PlotClusterGroundCallValidationView
    {
        public override Type Type
        {
            get { return typeof(FormPlotClusterGroundCall); }
        }
    }
}
