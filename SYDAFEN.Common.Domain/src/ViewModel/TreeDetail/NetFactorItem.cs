/*
 * Converts one volume deduction entry to and from comma-separated text of seven fields: the type
 * as an integer, five optional arguments, then the percent defect. UpdateData with no input writes
 * the current properties out. With a non-empty string it parses them back in and returns the
 * string unchanged. Both directions use the same order and the invariant culture, so the output of
 * one can be fed to the other.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using System.Xml.Serialization;
using System.Globalization;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
	public class NetFactorItem
	{
		public NetFactorItem(VolumeDeductionType volumeDeductionType, Int32 percentDefect)
		{
			VolumeDeductionType = volumeDeductionType;
			PercentDefect = percentDefect;
		}
		/// <summary>
		/// An empty nfData leaves every property at its default, so VolumeDeductionType holds
		/// whatever 0 casts to.
		/// </summary>
		public NetFactorItem(String nfData, String version)
		{
			UpdateData(nfData);
		}

		public Int32 PercentDefect { get; set; }
		public VolumeDeductionType VolumeDeductionType { get; set; }
		public Nullable<Single> Arg0 { get; set; }
		public Nullable<Single> Arg1 { get; set; }
		public Nullable<Single> Arg2 { get; set; }
		public Nullable<Single> Arg3 { get; set; }
		public Nullable<Single> Arg4 { get; set; }

		/// <summary>
		/// updating some temp nets fac info based on user input
		/// </summary>
		/// <returns>serialilze data</returns>
		public String UpdateData()
		{
			return UpdateData(null);
		}

		public String UpdateData(String input)
		{
			if (input == null)
			{
				// Null arguments format as empty fields. For example, type 2, Arg0 1.5, no other
				// args and 10 percent give "2,1.5,,,,,10".
				input = FormattableString.Invariant($"{(Int32)VolumeDeductionType},{Arg0},{Arg1},{Arg2},{Arg3},{Arg4},{PercentDefect}");
			}
			else
			{
				if (input != string.Empty)
				{
					// Needs at least seven parts, otherwise indexing throws. The Arg and percent
					// numbers are parsed using the invariant culture.
					string[] datas = input.Split(',');
					VolumeDeductionType = (VolumeDeductionType)int.Parse(datas[0]);
					Arg0 = Convert(datas[1]);
					Arg1 = Convert(datas[2]);
					Arg2 = Convert(datas[3]);
					Arg3 = Convert(datas[4]);
					Arg4 = Convert(datas[5]);
					// The percent field is parsed as a float and truncated, so "12.7" becomes 12,
					// and an empty field becomes 0.
					var p = Convert(datas[6]);
					PercentDefect = p.HasValue ? (Int32)p.Value : 0;
				}
			}
			return input;
		}

		/// <summary>
		/// Text that IsNullOrEmpty accepts maps to null. Any other text must be an
		/// invariant-culture float, or float.Parse throws.
		/// </summary>
		private Nullable<Single> Convert(String s)
		{
			if (!s.IsNullOrEmpty())
			{
				return float.Parse(s, CultureInfo.InvariantCulture);
			}
			else
			{
				return null;
			}
		}
	}
}
