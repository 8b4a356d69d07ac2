namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// CellEdit事件参数
    /// </summary>
    public class CellEditEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="row">行号</param>
        /// <param name="col">列号</param>
        public CellEditEventArgs(int row, int col)
        {
            // The setters are private, so the row and column are fixed once constructed; no range
            // check is made here.
            Row = row;
            Column = col;
        }

        /// <summary>
        /// 列
        /// </summary>
        public int Column { get; private set; }

        /// <summary>
        /// 行
        /// </summary>
        public int Row { get; private set; }
    }
}
