/*
 * Copies a tracked field's mode, property and value and renders its SET clause; for example,
 * Property Depth gives "Depth = @Depth".
 */
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.CRUD.Update
{
	public class FieldInfo : TrackingField
	{
		public FieldInfo()
		{
		}

		public FieldInfo(TrackingField trackingField)
		{
			SqlOperationMode = trackingField.SqlOperationMode;
			Property = trackingField.Property;
			Value = trackingField.Value;
		}

		public string UpdateSetString => $"{Property} = @{Property}";
	}
}
