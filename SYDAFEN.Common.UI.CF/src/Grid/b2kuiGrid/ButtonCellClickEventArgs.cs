using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// ButtonDataColumnクリック時イベントのパラメータクラス
    /// </summary>
    public class ButtonCellClickEventArgs 
    {
        /// <summary>
        /// 値を取得
        /// </summary>
        public object CellValue { get; set; }

        /// <summary>
        /// DataGrid情報を取得
        /// </summary>
        public DataGrid DataGrid { get; set; }

        /// <summary>
        /// 行番号を取得
        /// </summary>
        public int RowNumber { get; set; }
    }
}
