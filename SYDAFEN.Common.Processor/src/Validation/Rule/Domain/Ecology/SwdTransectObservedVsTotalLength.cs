/*
 * Runs the transect length check against the SWD observed length and names it "SWD" in the
 * message.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SwdTransectObservedVsTotalLength : TransectObservedVsTotalLength 

    {
        #region Overrides

        protected override string LengthName => "SWD";
        protected override float? ObservedLength => _transect.SwdObservedLength;

        #endregion
    }
}
