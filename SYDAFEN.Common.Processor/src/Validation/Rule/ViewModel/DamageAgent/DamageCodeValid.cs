/*
 * Applies the inherited BufferedCodeValid check, configured with the name "DamageAgent".
 */
using SYDAFEN.Common.Processor.Validation.Rule.Code;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
    public class DamageCodeValid : BufferedCodeValid
    {
        public DamageCodeValid() : base("DamageAgent") { }
    }
}
