/*
 * Abstract IValidationView that names the "Succession" view. Subclasses supply the Type paired
 * with this name.
 */
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Types.Metadata;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SuccessionInterpretationValidationView : IValidationView
    {
        public abstract System.Type Type { get; }

        public virtual string View
        {
            get { return "Succession"; }
        }
    }
}
