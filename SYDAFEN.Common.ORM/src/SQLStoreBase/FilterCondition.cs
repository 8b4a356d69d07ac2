namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    /// <summary>
    /// Restricts a fetch to the rows whose field equals the value.
    /// </summary>
    public class FilterCondition
    {
        public string FieldName { get; set; }

        public object Value { get; set; }
    }
}
