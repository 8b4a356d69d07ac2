/*
 * Site feature validation view whose Type property returns typeof(FormSiteFeature). It overrides
 * nothing else.
 */
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormSiteFeaturesValidationView : SiteFeatureValidationView
    {
        public override System.Type Type
        {
            get { return typeof(FormSiteFeature); }
        }
    }
}
