/*
 * Binds the walk-through list validation view to FormWalkThruList by returning that form's type
 * from Type.
 */
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Common.UI.Validation.View.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    public class FormWalkThruListValidationView : WalkThruListValidationView
    {
        public override System.Type Type
        {
            get { return typeof(FormWalkThruList); }
        }
    }
}
