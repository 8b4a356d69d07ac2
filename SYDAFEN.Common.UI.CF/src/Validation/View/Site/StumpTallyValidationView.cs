/*
 * Abstract IValidationView that names the "Stump Tally" view, the same text
 * StumpTallyCommandController returns. Subclasses supply the Type.
 */
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Types.Metadata;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class StumpTallyValidationView : IValidationView
    {
        public abstract System.Type Type { get; }

        public virtual string View
        {
            get { return "Stump Tally"; }
        }
    }
}
