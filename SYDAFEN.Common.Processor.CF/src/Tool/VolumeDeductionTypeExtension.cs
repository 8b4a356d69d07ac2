/*
 * Maps each volume deduction type to a fixed label for display, using the shape in parentheses
 * after the defect name for cone, cylinder, box and pyramid variants. A single switch picks the
 * label, and any value it does not name throws instead of returning a blank.
 */
using System;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Tool
{
	/// <summary>
	/// Display names for volume deduction types. Triangle variants are shown as "Box".
	/// </summary>
	public static class VolumeDeductionTypeExtension
	{
		/// <summary>
		/// Each case assigns exactly one literal and breaks. For example, ConicalCatFace gives "Cat
		/// Face (Cone)" and BoxVolume gives "Volume (Box)".
		/// </summary>
		public static string ToName(this VolumeDeductionType deductionType)
		{
			// The empty start value is never returned: every case overwrites it, and the default
			// case throws.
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

                case VolumeDeductionType.ConicalCatFace:
					s = "Cat Face (Cone)";
					break;

                case VolumeDeductionType.CylindricalCatFace:
					s = "Cat Face (Cylinder)";
					break;

                case VolumeDeductionType.BoxCatFace:
					s = "Cat Face (Box)";
					break;

                case VolumeDeductionType.PyramidalCatFace:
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

                case VolumeDeductionType.ConicalScar:
					s = "Scar (Cone)";
					break;

                case VolumeDeductionType.CylindricalScar:
					s = "Scar (Cylinder)";
					break;

                case VolumeDeductionType.BoxScar:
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

                case VolumeDeductionType.ButtRottGuide:
					s = "Butt Rot Guide";
					break;

                // The label drops the "Percent" part of the enum name, so it does not say whether
                // the deduction is a percentage.
                case VolumeDeductionType.DirectDeductionPercent:
					s = "Direct Deduction";
					break;

                // The label leaves out the 50 in the enum name.
                case VolumeDeductionType.NetFactor50:
					s = "Net Factor";
					break;
                case VolumeDeductionType.LogVsDeductLength:
					s = "Log VS Deduction";
					break;

                case VolumeDeductionType.ConicalVolume:
					s = "Volume (Cone)";
					break;

                case VolumeDeductionType.CylindricalVolume:
					s = "Volume (Cylinder)";
					break;

                case VolumeDeductionType.BoxVolume:
					s = "Volume (Box)";
					break;

				// Any enum value without a case throws, so each new deduction type needs its own
				// name added here.
				default:
					// The second argument is the exception message, so it carries the value's
					// text. For a number with no enum member, that text is the number itself.
					throw new ArgumentOutOfRangeException("deductionType", deductionType.ToString());
			}

			// This is reached only through a matched case, so s always holds a label here.
			return s;
		}
	}
}
