/*
 * A serializable lookup entry that pairs a value with a description and a hot key. NullCode is a
 * shared entry whose description is "Not Defined" and whose value and hot key are empty.
 */
using System;

namespace SYDAFEN.Common.Utility.Lookup
{

	[Serializable]
	public class Code
	{
		public static readonly Code NullCode = new Code {Description = "Not Defined", Value = string.Empty, HotKey = string.Empty};
		public string Description { get; set; }

		public string HotKey { get; set; }

		public string Value { get; set; }
	}
}
