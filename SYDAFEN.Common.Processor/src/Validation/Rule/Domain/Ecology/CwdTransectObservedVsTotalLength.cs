/*
 * Runs the transect length check against the CWD observed length and names it "CWD" in the
 * message.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class CwdTransectObservedVsTotalLength : TransectObservedVsTotalLength

    {
        #region Overrides

        protected override string LengthName => "CWD";
        protected override float? ObservedLength => _transect.CwdObservedLength;

        #endregion
    }
}
