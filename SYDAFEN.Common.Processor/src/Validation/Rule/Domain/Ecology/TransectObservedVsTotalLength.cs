/*
 * Base for rules that flag a transect whose total length is less than an observed length picked by
 * the subclass. A missing observed length passes.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public abstract class TransectObservedVsTotalLength : InstanceRule
    {
        /// <summary>
        /// Set at the start of each Validate so the ObservedLength overrides can read it. It keeps
        /// the last validated transect between calls.
        /// </summary>
        protected Transect _transect;

        protected abstract string LengthName { get; }
        protected abstract float? ObservedLength { get; }

        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _transect = (Transect) instance;

            // For example, length 50 with an observed length of 60 fails, while an observed length
            // of 50 passes.
            return ObservedLength.HasValue && _transect.Length < ObservedLength.Value
                ? $"Observed {LengthName} Length > Total Length."
                : null;
        }

        #endregion
    }
}
