/*
 * Base rule for transects. A subclass names the measure and picks which observed length to read,
 * and Validate reports an error when that length exceeds the transect's total Length.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public abstract class TransectObservedVsTotalLength : InstanceRule
    {
        #region Members
        /// <summary>
        /// Set at the start of each Validate call so that the subclasses' ObservedLength getters
        /// can read the current transect.
        /// </summary>
        protected Transect _transect;

        #endregion

        #region Abstract Properties

        protected abstract string LengthName { get; }

        protected abstract float? ObservedLength { get; }

        #endregion

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _transect = (Transect)instance;
            // A null observed length passes. For example, Length 10 with an observed CWD length of
            // 12 gives "Observed CWD Length > Total Length.".
            return (ObservedLength != null && _transect.Length < ObservedLength.Value) ?
                               string.Format("Observed {0} Length > Total Length.", LengthName) : null;
        }
    }
}
