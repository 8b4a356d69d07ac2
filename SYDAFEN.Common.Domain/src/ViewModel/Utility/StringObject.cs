/*
 * Wraps one string as a SelfTracking object that starts flagged as a placeholder. The value is set
 * through the base Set helper under the name "Value", the only name its static GetProxy answers;
 * other names or a null obj give null.
 */
using System;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.Utility
{
	public class StringObject : SelfTracking
	{

		public StringObject() : base()
		{
			IsPlaceHolder = true;
		}

		private String _value;
		public String Value
		{
			get
			{
				return _value;
			}
			set
			{
				Set<String>("Value", value, ref _value);
			}
		}

		protected new static Object GetProxy(Object obj, String name)
		{
			Object value = null;
			if (obj != null)
			{
				StringObject _this = (StringObject)obj;
				switch (name)
				{
					case "Value":
						value = _this.Value;
						break;
				}
			}
			return value;
		}
	}
}
