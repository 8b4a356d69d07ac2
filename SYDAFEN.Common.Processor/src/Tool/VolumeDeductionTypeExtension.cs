/*
 * Maps each VolumeDeductionType member listed in its switch to a readable label, such as BlindConk
 * to "Blind Conk", and throws for any other value.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Tool
{
    public static class VolumeDeductionTypeExtension
    {
        public static string ToName(this VolumeDeductionType deductionType)
        {
			// Every listed case assigns a label, so this string.Empty start value is never
			// returned. The member names here differ from those PercentDefect switches on, so a
			// type that calculator accepts has a label only if its enum value matches one of these
			// cases.
			var defectType = string.Empty;
			switch (deductionType)
			{
				case VolumeDeductionType.BlindConk:
					defectType = "Blind Conk";
					break;

				case VolumeDeductionType.BrokenTop:
					defectType = "Broken Top";
					break;

				case VolumeDeductionType.ButtRot:
					defectType = "Butt Rot";
					break;

				case VolumeDeductionType.CatFaceCone:
					defectType = "Cat Face (Cone)";
					break;

				case VolumeDeductionType.CatFaceCylinder:
					defectType = "Cat Face (Cylinder)";
					break;

				case VolumeDeductionType.CatFaceBox:
					defectType = "Cat Face (Box)";
					break;

				case VolumeDeductionType.CatFacePyramid:
					defectType = "Cat Face (Pyramid)";
					break;

				case VolumeDeductionType.Conk:
					defectType = "Conk";
					break;

				case VolumeDeductionType.Crook:
					defectType = "Crook";
					break;

				case VolumeDeductionType.DeadTop:
					defectType = "Dead Top";
					break;

				case VolumeDeductionType.Fork:
					defectType = "Fork";
					break;

				case VolumeDeductionType.FrostCrack:
					defectType = "Frost Crack";
					break;

				case VolumeDeductionType.LargeRottenBranch:
					defectType = "Large Rotten Branch";
					break;

				case VolumeDeductionType.RootRot:
					defectType = "Root Rot";
					break;

				case VolumeDeductionType.SapRot:
					defectType = "Sap Rot";
					break;

				case VolumeDeductionType.ScarCone:
					defectType = "Scar (Cone)";
					break;

				case VolumeDeductionType.ScarCylinder:
					defectType = "Scar (Cylinder)";
					break;

				case VolumeDeductionType.ScarBox:
					defectType = "Scar (Box)";
					break;

				// The plain Scar member gets the non-measureable scar label.
				case VolumeDeductionType.Scar:
					defectType = "Scar (Non-measureable)";
					break;

				case VolumeDeductionType.Sounding:
					defectType = "Sounding";
					break;

				case VolumeDeductionType.Other:
					defectType = "Other";
					break;

                case VolumeDeductionType.ButtRotGuide:
                    defectType = "Butt Rot Guide";
                    break;

                case VolumeDeductionType.DirectDeduction:
                    defectType = "Direct Deduction";
                    break;

                case VolumeDeductionType.NetFactor:
                    defectType = "Net Factor";
                    break;

                case VolumeDeductionType.LogVSDeduction:
                    defectType = "Log VS Deduction";
                    break;

                case VolumeDeductionType.VolumeCone:
                    defectType = "Volume (Cone)";
                    break;

                case VolumeDeductionType.VolumeCylinder:
                    defectType = "Volume (Cylinder)";
                    break;

                case VolumeDeductionType.VolumeBox:
                    defectType = "Volume (Box)";
                    break;

                default:
					// Unlisted or undefined values throw ArgumentOutOfRangeException with the
					// value's ToString text as the message, which shows the member name or, for an
					// undefined value, its number.
					throw new System.ArgumentOutOfRangeException("deductionType", deductionType.ToString());
            }
			
            return defectType;
        }
    }
}
