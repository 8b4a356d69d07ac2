/*
 * Declares percent defect and percent sound calculations for a volume deduction type, plus a
 * default defect percent for each type.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Tool
{
  public interface IDefectCalculator
  {

    /// <summary>
    /// Takes five nullable float arguments whose meaning depends on deductionType, and returns a
    /// whole-number percent.
    /// </summary>
    int PercentDefect(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3, float? arg4);

    int PercentSound(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3, float? arg4);

    int PercentDefect(NetFactorItem nf);
    int DefaultDefectPercent(VolumeDeductionType type);
  }
}
