/*
 * Turns a measured tree defect into a whole-number percent of volume lost, keyed by
 * VolumeDeductionType. PercentDefect picks a rule for each type. The rule is a fixed 50, a
 * constant or measured deduction over a log length, or a defect solid (box, pyramid, cylinder,
 * cone) over a cylinder built from arg0 and arg1. Every computed ratio goes through NetFactor to
 * become a percent. PercentSound is 100 minus that result, and the NetFactorItem overload only
 * unpacks its fields. What arg0 to arg4 mean changes with the type, and any type that reads an arg
 * with .Value throws InvalidOperationException when that arg is null.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Tool
{
    public class DefectCalculator : IDefectCalculator
    {
        /// <summary>
        /// Returned for the ButtRot types when the measured ratio is above 1; it lies outside 0 to
        /// 100, so PercentSound gives -1 for it.
        /// </summary>
        private const int _ILLEGAL_DEFECT_PERCENT = 101;
        public String[] Defects = {""}; 

        /// <summary>
        /// Multiplies the three sides and scales by 1/10000, the same factor Cylinder applies
        /// through its diameter/200 radius; for example 20 x 30 x 2 gives 0.12.
        /// </summary>
        private float Box(float depth, float width, float height)
		{
			return depth * width / 10000 * height;
		}

		/// <summary>
		/// One third of the matching cylinder, the usual cone volume.
		/// </summary>
		private float Cone(float length, float diameter)
		{
			return (Cylinder(length, diameter) / 3);
		}

		/// <summary>
		/// Halves the diameter and divides by 100, so diameter 40 and length 10 give r = 0.2 and a
		/// volume of about 1.257.
		/// </summary>
		private float Cylinder(float length, float diameter)
		{
			float r = diameter/200;
			return (float)Math.PI * r * r * length;
		}

		/// <summary>
		/// Algebraically defectValue / logValue * 100, rounded by Convert.ToInt32 to the nearest
		/// integer with ties going to even; log 10 and defect 2.4 give 24. A zero logValue makes
		/// the value infinite or NaN, and Convert.ToInt32 then throws OverflowException. Nothing
		/// clamps the result, so a defect larger than the log gives more than 100.
		/// </summary>
		private int NetFactor(float logValue, float defectValue)
		{
			return Convert.ToInt32((1 - (logValue - defectValue) / logValue) * 100);
		}

		/// <summary>
		/// One third of the matching box, the usual pyramid volume.
		/// </summary>
		private float Pyramid(float depth, float width, float height)
		{
			return (Box(depth, width, height) / 3);
		}

        /// <summary>
        /// Forwards the item's type and its five arguments unchanged to the overload below.
        /// </summary>
        public int PercentDefect(NetFactorItem nf)
        {
            return PercentDefect(
                nf.VolumeDeductionType, 
                nf.Arg0, 
                nf.Arg1, 
                nf.Arg2,
                nf.Arg3,
                nf.Arg4
            );
        }

        /// <summary>
        /// Returns 0 for Other, leaves most results unclamped, and throws
        /// ArgumentOutOfRangeException for any type not listed in the switch.
        /// </summary>
        public int PercentDefect(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3, float? arg4)
        {
            var percent = 0;
            switch (deductionType)
            {
                // These types ignore every argument and take the fixed percent from
                // DefaultDefectPercent.
                case VolumeDeductionType.BlindConk:
                case VolumeDeductionType.Conk:
                case VolumeDeductionType.LargeRottenBranch:
                case VolumeDeductionType.NetFactor50:
                    percent = DefaultDefectPercent(deductionType);
                    break;

                case VolumeDeductionType.BrokenTop:
                    // A deduction of 1 against length arg0; arg0 = 4 gives 25.
                    percent = NetFactor(arg0.Value, 1);
                    break;

                case VolumeDeductionType.ButtRot:
                case VolumeDeductionType.ButtRottGuide:
                    // arg2 over arg1 picks a deduction band: up to .25 gives 0.2, up to .50 gives
                    // 0.4, up to .75 gives 1.2, up to 1 gives 2.4, and above 1 gives the illegal
                    // sentinel. With arg0 4, arg1 10 and arg2 6, the ratio .6 picks 1.2, so the
                    // result is 30.
                    var ratio = arg2.Value / arg1.Value;
                    percent = ratio <= 1 ?
                              NetFactor(arg0.Value, ratio <= .25 ? (float)0.2 : 
                                                    ratio <= .50 ? (float)0.4 :
                                                    ratio <= .75 ? (float)1.2 : (float)2.4) : _ILLEGAL_DEFECT_PERCENT;
                    break;

                case VolumeDeductionType.ConicalCatFace:
                case VolumeDeductionType.ConicalScar:
                case VolumeDeductionType.ConicalVolume:
                {
					// A cone from arg2 and arg3 against the log cylinder from arg0 and arg1.
					percent = NetFactor(Cylinder(arg0.Value, arg1.Value), Cone(arg2.Value, arg3.Value));
					break;
                }

				case VolumeDeductionType.Crook:
				case VolumeDeductionType.Fork:
					// A fixed deduction of 0.5 against arg0; arg0 = 5 gives 10.
					percent = NetFactor(arg0.Value, (float)0.5);
					break;

				case VolumeDeductionType.CylindricalCatFace:
				case VolumeDeductionType.CylindricalScar:
				case VolumeDeductionType.CylindricalVolume:
					// A defect cylinder from arg2 and arg3 against the log cylinder from arg0 and
					// arg1.
					percent = NetFactor(Cylinder(arg0.Value, arg1.Value), Cylinder(arg2.Value, arg3.Value));
					break;

				case VolumeDeductionType.SapRot:
				case VolumeDeductionType.DeadTop:
				{
					float logVolume = Cylinder(arg0.Value, arg1.Value);
					// The defect is the outer shell left when the diameter shrinks by twice arg2,
					// so length cancels out. Diameter 40 with arg2 = 5 leaves 30, and 1 -
					// (30/40)^2 = 0.4375 rounds to 44.
					percent = NetFactor(logVolume, logVolume - Cylinder(arg0.Value, arg1.Value - (arg2.Value*2)));
					break;
				}

                case VolumeDeductionType.DirectDeductionPercent:
                {
					// arg2 is taken as the percent itself. The nullable goes through
					// Convert.ToInt32(object), so a null arg2 gives 0 instead of throwing, and
					// 12.5 rounds to 12.
					percent = Convert.ToInt32(arg2);
					break;
                }
				case VolumeDeductionType.FrostCrack:
                {
					// A tenth of arg1 against arg0, capped at 40 percent.
					percent = NetFactor(arg0.Value, arg1.Value * (float)0.1);
					if (percent > 40)
					{
						percent = 40;
					}
					break;
                }

				case VolumeDeductionType.LogVsDeductLength:
					// The ratio of arg1 to arg0 taken directly; 3 of 12 gives 25.
					percent = NetFactor(arg0.Value, arg1.Value);
					break;

				case VolumeDeductionType.PyramidalCatFace:
					// A pyramid from arg2, arg3 and arg4 against the log cylinder.
					percent = NetFactor(Cylinder(arg0.Value, arg1.Value), Pyramid(arg2.Value, arg3.Value, arg4.Value));
					break; 

				case VolumeDeductionType.BoxCatFace:
				case VolumeDeductionType.BoxScar:
				case VolumeDeductionType.BoxVolume:
					percent = NetFactor(Cylinder(arg0.Value, arg1.Value), Box(arg2.Value, arg3.Value, arg4.Value));
					break;

				case VolumeDeductionType.RootRot:
					// A fixed deduction of 0.6 against arg0.
					percent = NetFactor(arg0.Value, (float)0.6);
					break;

				case VolumeDeductionType.ScarNonMeasureable:
					// The deduction is arg3 / (6.3 * arg1) * arg2, measured against arg0 alone
					// rather than against a cylinder.
					percent = NetFactor(arg0.Value, (arg3.Value / (6.3f * arg1.Value)) * arg2.Value);
					break;

				case VolumeDeductionType.Sounding:
					percent = NetFactor(Cylinder(arg0.Value, arg1.Value), Cylinder(arg2.Value, arg3.Value));
					break;

				case VolumeDeductionType.Other:
					// No deduction, so percent stays 0.
					break;

				default:
					throw new ArgumentOutOfRangeException("deductionType", "This is an invalid deduction type.");
			}
			
			return percent;
		}

	    /// <summary>
	    /// The sound share is 100 minus the defect percent, and any exception from PercentDefect
	    /// passes through.
	    /// </summary>
	    public int PercentSound(VolumeDeductionType deductionType, float? arg0, float? arg1, float? arg2, float? arg3, float? arg4)
        {
            return 100 - PercentDefect(deductionType, arg0, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Gives 50 for these four types and 0 for every other type, including the ones
        /// PercentDefect computes from measurements.
        /// </summary>
        public int DefaultDefectPercent(VolumeDeductionType type)
        {
            var percent = 0;

            switch (type)
            {
                case VolumeDeductionType.BlindConk:
                case VolumeDeductionType.Conk:
                case VolumeDeductionType.NetFactor50:
                case VolumeDeductionType.LargeRottenBranch:
                    percent = 50;
                    break;
            }

            return percent;
        }
    }
}
