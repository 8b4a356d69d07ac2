/*
 * Abstract IValidationView that names the "Walk Thru List" view. Subclasses supply the Type paired
 * with this name.
 */
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Types.Metadata;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class WalkThruListValidationView : IValidationView
    {
        public abstract System.Type Type { get; }

        public virtual string View
        {
            get { return "Walk Thru List"; }
        }
    }
}
