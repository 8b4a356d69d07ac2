/*
 * Reuses the shared observed-versus-total-length check for transects, supplying the "CWD" label
 * and the transect's CwdObservedLength as the value to compare.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class CwdTransectObservedVsTotalLength : TransectObservedVsTotalLength
    {
        protected override string LengthName
        {
            get { return "CWD"; }
        }

        protected override float? ObservedLength
        {
            get { return _transect.CwdObservedLength; }
        }
    }
}
