/*
 * Enums for a column's visibility and its column type.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public enum ColumnVisibility
    {
        Normal,Frozen,Hidden
    }

    public enum ColumnType
    {
        Text,
        CodeButton,
        TreeStanceButton,
        CheckBox
    }
   
}
