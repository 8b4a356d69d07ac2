/*
 * Extends StringObject with a Selected flag stored through the same base Set helper. Its own
 * GetProxy hides the inherited one, so it answers both "Value" and "Selected" itself and returns
 * null for any other name or a null obj.
 */
using System;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.Utility
{
	public class SelectableStringObject : StringObject
	{
		private Boolean _selected;
		public Boolean Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				Set<Boolean>("Selected", value, ref _selected);
			}
		}

		protected new static Object GetProxy(Object obj, String name)
		{
			Object value = null;
			if (obj != null)
			{
				SelectableStringObject _this = (SelectableStringObject)obj;
				switch (name)
				{
					case "Value":
						value = _this.Value;
						break;
					case "Selected":
						value = _this.Selected;
						break;
				}
			}
			return value;
		}
	}
}
