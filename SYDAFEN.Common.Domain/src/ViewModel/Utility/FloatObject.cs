/*
 * Wraps one nullable float as a SelfTracking object that starts flagged as a placeholder. It
 * stores its value through the base Set helper and answers only "Value" in its static GetProxy
 * lookup; any other name, or a null obj, yields null.
 */
using System;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.Utility
{
	public class FloatObject : SelfTracking
	{

		public FloatObject() : base()
		{
			IsPlaceHolder = true;
		}

		private Nullable<Single> _value;
		public Nullable<Single> Value
		{
			get
			{
				return _value;
			}
			set
			{
				Set<Nullable<Single>>("Value", value, ref _value);
			}
		}

		protected new static Object GetProxy(Object obj, String name)
		{
			Object value = null;
			if (obj != null)
			{
				FloatObject _this = (FloatObject)obj;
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
