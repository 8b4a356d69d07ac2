using System;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Tool
{
	/// <summary>
	/// Display names for volume deduction types. Triangle variants are shown as "Box".
	/// </summary>
	public static class VolumeDeductionTypeExtension
	{
		public static string ToName(this VolumeDeductionType deductionType)
		{
			string s = string.Empty;

			switch (deductionType)
			{
                case VolumeDeductionType.BlindConk:
					s = "Blind Conk";
					break;

                case VolumeDeductionType.BrokenTop:
					s = "Broken Top";
					break;

                case VolumeDeductionType.ButtRot:
					s = "Butt Rot";
					break;

                case VolumeDeductionType.CatFaceCone:
					s = "Cat Face (Cone)";
					break;

                case VolumeDeductionType.CatFaceCylinder:
					s = "Cat Face (Cylinder)";
					break;

                case VolumeDeductionType.CatFaceTriangle:
					s = "Cat Face (Box)";
					break;

                case VolumeDeductionType.CatFacePyramid:
					s = "Cat Face (Pyramid)";
					break;

                case VolumeDeductionType.Conk:
					s = "Conk";
					break;

                case VolumeDeductionType.Crook:
					s = "Crook";
					break;

                case VolumeDeductionType.DeadTop:
					s = "Dead Top";
					break;

                case VolumeDeductionType.Fork:
					s = "Fork";
					break;

                case VolumeDeductionType.FrostCrack:
					s = "Frost Crack";
					break;

                case VolumeDeductionType.LargeRottenBranch:
					s = "Large Rotten Branch";
					break;

                case VolumeDeductionType.RootRot:
					s = "Root Rot";
					break;

                case VolumeDeductionType.SapRot:
					s = "Sap Rot";
					break;

                case VolumeDeductionType.ScarCone:
					s = "Scar (Cone)";
					break;

                case VolumeDeductionType.ScarCylinder:
					s = "Scar (Cylinder)";
					break;

                case VolumeDeductionType.ScarTriangle:
					s = "Scar (Box)";
					break;

                case VolumeDeductionType.ScarNonMeasureable:
					s = "Scar (Non-measureable)";
					break;

                case VolumeDeductionType.Sounding:
					s = "Sounding";
					break;

				case VolumeDeductionType.Other:
					s = "Other";
					break;

                case VolumeDeductionType.ButtRotGuide:
					s = "Butt Rot Guide";
					break;

                case VolumeDeductionType.DirectDeduction:
					s = "Direct Deduction";
					break;

                case VolumeDeductionType.NetFactor:
					s = "Net Factor";
					break;
                case VolumeDeductionType.LogVsDeduction:
					s = "Log VS Deduction";
					break;

                case VolumeDeductionType.VolumeCone:
					s = "Volume (Cone)";
					break;

                case VolumeDeductionType.VolumeCylinder:
					s = "Volume (Cylinder)";
					break;

                case VolumeDeductionType.VolumeTriangle:
					s = "Volume (Box)";
					break;

				// Any enum value without a case throws, so each new deduction type needs its own
				// name added here.
				default:
					throw new ArgumentOutOfRangeException("deductionType", deductionType.ToString());
			}

			return s;
		}
	}
}
