/*
 * Reuses the shared observed-versus-total-length check for transects, supplying the "SWD" label
 * and the transect's SwdObservedLength as the value to compare.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SwdTransectObservedVsTotalLength : TransectObservedVsTotalLength
    {
        protected override string LengthName
        {
            get { return "SWD"; }
        }

        protected override float? ObservedLength
        {
            get { return _transect.SwdObservedLength; }
        }
    }
}
