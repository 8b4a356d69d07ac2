/*
 * Reuses AccessNotesValidationView and only overrides Type to return the FormAccessNotes form
 * type.
 */
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
	public class FormAccessNotesValidationView : AccessNotesValidationView
	{
		public override System.Type Type
		{
			get
			{
				return typeof(FormAccessNotes);
			}
		}
	}
}
