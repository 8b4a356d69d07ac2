/*
 * Turns a volume deduction type and up to five measured arguments into a whole-number percent
 * defect. PercentDefect picks a formula per type; most compare a defect amount with a reference
 * volume through NetFactor, with Cylinder, Cone, Box and Pyramid supplying the shape volumes,
 * while a few return fixed values or an argument as it stands. PercentSound is the complement to
 * 100, and DefaultDefectPercent supplies the fixed values.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Tool
{
    public class DefectCalculator : IDefectCalculator
    {
        /// <summary>
        /// Returned by the Irp cases instead of a computed value when arg2/arg1 exceeds 1.
        /// </summary>
        private const int _ILLEGAL_DEFECT_PERCENT = 101;

        #region Data

        public string[] Defects = {""};

        #endregion

        #region Shapes

        /// <summary>
        /// Box and Cylinder both scale cross-section area by 1/10000 (Cylinder's radius is
        /// diameter/200, so its area is pi*d*d/40000), which keeps ratios between the shapes on the
        /// same scale.
        /// </summary>
        private float Box(float depth, float width, float height)
        {
            var volume = (depth*width/10000)*height;
            return volume;
        }

        private float Cone(float length, float diameter)
        {
            return Cylinder(length, diameter)/3;
        }

        private float Cylinder(float length, float diameter)
        {
            var radius = diameter/2/100;
            var volume = 3.1415927f*radius*radius*length;
            return volume;
        }

        /// <summary>
        /// Algebraically this is defectValue/logValue*100, rounded by Convert.ToInt32 to the
        /// nearest integer with halves going to even; e.g. 2.5 of 10 gives 25. A zero logValue
        /// yields NaN or infinity, which Convert.ToInt32 rejects with OverflowException.
        /// </summary>
        private int NetFactor(float logValue, float defectValue)
        {
            var percentDefect = Convert.ToInt32((1 - ((logValue - defectValue)/logValue))*100);
            return percentDefect;
        }

        private float Pyramid(float depth, float width, float height)
        {
            return Box(depth, width, height)/3;
        }

        #endregion

        #region Calculator

        public int PercentDefect(NetFactorItem nf)
        {
            return PercentDefect(nf.VolumeDeductionType, nf.Arg0, nf.Arg1, nf.Arg2, nf.Arg3, nf.Arg4);
        }

        /// <summary>
        ///     The percent defect/adjustment.
        /// </summary>
        public int PercentDefect(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3,
            float? arg4)
        {
            // Each case reads only the arguments it needs through .Value, so a null among those
            // throws InvalidOperationException, while arguments a case does not use may be null.
            var percentDefect = 0;
            float percentRot, logVolume;

            switch (deductionType)
            {
                case VolumeDeductionType.Nsnd:
                case VolumeDeductionType.O99rwd:
                case VolumeDeductionType.NsndAssumed:
                case VolumeDeductionType.O99rwdAssumed:
                    percentDefect = DefaultDefectPercent(deductionType);
                    break;
                case VolumeDeductionType.GenericAdjustment: // Defined by the user
                    // The result is 100/arg0, e.g. arg0 = 4 gives 25.
                    percentDefect = NetFactor(arg0.Value, 1);
                    break;

                case VolumeDeductionType.Irp:
                case VolumeDeductionType.IrpNad:
                    // The rot ratio picks a fixed defect amount by band: up to 0.25, 0.5, 0.75 or
                    // 1. E.g. arg1 = 4 and arg2 = 1 give 0.25, so 0.2f; with arg0 = 2 the result
                    // is 10.
                    percentRot = arg2.Value/arg1.Value;
                    percentDefect = (percentRot <= 1
                        ? NetFactor(arg0.Value, percentRot <= 0.25
                            ? 0.2f
                            : percentRot <= 0.5 ? 0.4f : percentRot <= 0.75 ? 1.2f : 2.4f)
                        : _ILLEGAL_DEFECT_PERCENT);
                    break;

                case VolumeDeductionType.GenericConeAdjustment:
                case VolumeDeductionType.MunroConeAdjustment:
                case VolumeDeductionType.BcmofConeAdjustment:
                    // A cone is one third of the cylinder of the same size, so equal dimensions on
                    // both sides give 33.
                    percentDefect = NetFactor(Cylinder(arg0.Value, arg1.Value), Cone(arg2.Value, arg3.Value));
                    break;
                case VolumeDeductionType.Swd:
                case VolumeDeductionType.Ssl:
                    percentDefect = NetFactor(arg0.Value, 0.5f);
                    break;

                case VolumeDeductionType.GenericCylinderAdjustment:
                case VolumeDeductionType.MunroCylinderAdjustment:
                case VolumeDeductionType.BcmofCylinderAdjustment:
                    percentDefect = NetFactor(Cylinder(arg0.Value, arg1.Value), Cylinder(arg2.Value, arg3.Value));
                    break;

                case VolumeDeductionType.Swthd:
                case VolumeDeductionType.Dhwt:
                    logVolume = Cylinder(arg0.Value, arg1.Value);
                    // Compares the log with a cylinder whose diameter is reduced by arg2 on each
                    // side, so the defect is the outer shell and the length cancels out. E.g. arg1
                    // = 40 and arg2 = 5: 1 - (30/40)^2 = 0.4375, giving 44.
                    percentDefect = NetFactor(logVolume, logVolume - Cylinder(arg0.Value, arg1.Value - (arg2.Value*2)));
                    break;

                case VolumeDeductionType.No3HealthyWoodTaper:
                    // Takes arg2 as the percent directly; the nullable goes through
                    // Convert.ToInt32(object), so a null arg2 gives 0.
                    percentDefect = Convert.ToInt32(arg2);
                    break;

                case VolumeDeductionType.Swrsd:
                    percentDefect = NetFactor(arg0.Value, arg1.Value*.1f);
                    // Capped at 40, e.g. arg0 = 1 and arg1 = 5 give 50 before the cap.
                    percentDefect = (percentDefect <= 40 ? percentDefect : 40);
                    break;

                case VolumeDeductionType.Shwrsd:
                    percentDefect = NetFactor(arg0.Value, arg1.Value);
                    break;

                case VolumeDeductionType.GenericMultAdjustment: // Defined by the user
                    percentDefect = NetFactor(Cylinder(arg0.Value, arg1.Value), Pyramid(arg2.Value, arg3.Value, arg4.Value));
                    break;

                case VolumeDeductionType.GenericIcAdjustment: // Defined by the user
                case VolumeDeductionType.MunroIcAdjustment:
                case VolumeDeductionType.BcmofIcAdjustment:
                    percentDefect = NetFactor(Cylinder(arg0.Value, arg1.Value), Box(arg2.Value, arg3.Value, arg4.Value));
                    break;

                case VolumeDeductionType.No3SoundWoodTaper:
                    percentDefect = NetFactor(arg0.Value, 0.6f);
                    break;

                case VolumeDeductionType.VriWholeStemTopBreakage:
                    percentDefect = NetFactor(arg0.Value, (arg3.Value/(6.3f*arg1.Value))*arg2.Value);
                    break;

                case VolumeDeductionType.VriCylinderCone:
                    percentDefect = NetFactor(Cylinder(arg0.Value, arg1.Value), Cylinder(arg2.Value, arg3.Value));
                    break;

                case VolumeDeductionType.VriNoDeduction:
                    break;

                default:
                    // Any type not listed above throws.
                    throw new ArgumentOutOfRangeException("deductionType", "This is an invalid deduction type.");
            }

            return percentDefect;
        }

        public int PercentSound(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3,
            float? arg4)
        {
            // An Irp result of 101 gives -1 here.
            return 100 - PercentDefect(deductionType, arg0, arg1, arg2, arg3, arg4);
        }

        public int DefaultDefectPercent(VolumeDeductionType type)
        {
            // Types outside the four cases below keep 0.
            var result = 0;

            switch (type)
            {
                case VolumeDeductionType.Nsnd:
                case VolumeDeductionType.NsndAssumed:
                case VolumeDeductionType.O99rwd:
                case VolumeDeductionType.O99rwdAssumed:
                    result = 50;
                    break;
            }

            return result;
        }

        #endregion
    }
}
