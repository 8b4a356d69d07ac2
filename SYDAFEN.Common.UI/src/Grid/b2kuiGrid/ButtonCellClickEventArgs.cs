using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// 按钮单元格单击事件
    /// </summary>
    public class ButtonCellClickEventArgs
    {
        /// <summary>
        /// 值
        /// </summary>
        public object CellValue { get; set; }

        /// <summary>
        /// 表格入口
        /// </summary>
        public DataGrid DataGrid { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public int RowNumber { get; set; }
    }
}
