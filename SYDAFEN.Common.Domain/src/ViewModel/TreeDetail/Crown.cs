/*
 * Holds three nullable crown measurements as properties on the SelfTracking base and exposes them
 * by name through a static GetProxy lookup. No value is derived from another; each setter passes
 * the new value and its field to SetNotifiable under its own name string.
 */
using System;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
	public class Crown : SelfTracking
	{

		private Nullable<Single> _length;
		public Nullable<Single> Length
		{
			get
			{
				return _length;
			}
			set
			{
				SetNotifiable<Nullable<Single>>("Length", value, ref _length);
			}
		}

		private Nullable<Int32> _ratio;
		public Nullable<Int32> Ratio
		{
			get
			{
				return _ratio;
			}
			set
			{
				SetNotifiable<Nullable<Int32>>("Ratio", value, ref _ratio);
			}
		}

		private Nullable<Single> _totalHeight;
		public Nullable<Single> TotalHeight
		{
			get
			{
				return _totalHeight;
			}
			set
			{
				SetNotifiable<Nullable<Single>>("TotalHeight", value, ref _totalHeight);
			}
		}

		/// <summary>
		/// Hides the base GetProxy. It returns the named property boxed, or null when obj is null.
		/// An unrecognised name is passed to ProxyData.GetProxyOutOfRange, and the method still
		/// returns null.
		/// </summary>
		private new static Object GetProxy(Object obj, String name)
		{
			Object value = null;
			if (obj != null)
			{
				Crown _this = (Crown)obj;
				switch (name)
				{
					case "Length":
						value = _this.Length;
						break;
					case "Ratio":
						value = _this.Ratio;
						break;
					case "TotalHeight":
						value = _this.TotalHeight;
						break;
					default:
						ProxyData.GetProxyOutOfRange(name, _this);
						break;
				}
			}
			return value;
		}
	}
}
