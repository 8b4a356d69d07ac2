/*
 * Reuses SiteClassificationValidationView and only overrides Type to return the
 * FormSiteClassification form type.
 */
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
	public class FormSiteClassificationValidationView : SiteClassificationValidationView
	{
		public override System.Type Type
		{
			get
			{
				return typeof(FormSiteClassification);
			}
		}
	}
}
