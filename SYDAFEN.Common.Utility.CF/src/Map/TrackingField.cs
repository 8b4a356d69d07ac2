/*
 * Plain holder pairing a property name with a value and an SQL operation mode.
 */
namespace SYDAFEN.Common.Utility.Map
{
    public class TrackingField
    {
        public string Property { get; set; }
        public SqlOperationMode SqlOperationMode { get; set; }
        public object Value { get; set; }
    }
}
