/*
 * Declares whole-number percentage calculations for volume deductions. Defect or sound percent
 * comes from a deduction type and five nullable measurements, defect percent can also come from a
 * net factor item, and each deduction type has a default defect percent.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Tool {
    public interface IDefectCalculator {
        int PercentDefect( VolumeDeductionType deductionType,
                           float? arg0,
                           float? arg1,
                           float? arg2,
                           float? arg3,
                           float? arg4 );
        int PercentSound( VolumeDeductionType deductionType,
                          float? arg0,
                          float? arg1,
                          float? arg2,
                          float? arg3,
                          float? arg4 );
        int PercentDefect( NetFactorItem nf );
        int DefaultDefectPercent( VolumeDeductionType type );
    }
}
