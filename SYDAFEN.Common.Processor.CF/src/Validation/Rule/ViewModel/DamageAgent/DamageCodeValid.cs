/*
 * BufferedCodeValid preset to the "DamageAgent" source name, adding no logic.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Code;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
  public class DamageCodeValid : BufferedCodeValid
  {
    public DamageCodeValid() : base("DamageAgent")
    {
    }
  }
}
