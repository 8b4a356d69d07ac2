/*
 * Reuses PlotClusterValidationView and only overrides Type to return the FormPlotCluster form
 * type.
 */
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
	public class FormPlotClusterValidationView : PlotClusterValidationView
	{
		public override System.Type Type
		{
			get
			{
				return typeof(FormPlotCluster);
			}
		}
	}
}
