/*
 * Column sizing modes with power-of-two values; combined modes are ORs, so AllCells is 2|4 = 6 and
 * DisplayedCells is 2|8 = 10.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public enum AutoSize
    {
        NotSet = 0,
        None = 1,
        ColumnHeader = 2,
        AllCellsExceptHeader = 4,
        AllCells = ColumnHeader | AllCellsExceptHeader,
        DisplayedCellsExceptHeader = 8,
        DisplayedCells = ColumnHeader | DisplayedCellsExceptHeader,
        Fill = 16,
    }
}
