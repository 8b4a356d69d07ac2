/*
 * Supplies a grid column whose cell editor is a borderless, multiline GridTextBox.
 * CreateHostedControl builds that editor, GetBoundPropertyName names its Text property as the one
 * that carries the cell value, and TextBox hands back the hosted editor already cast to
 * GridTextBox.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Textboxes;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.Columns
{
    /// <summary>
    /// 自定义编辑文本框列
    /// </summary>
    public class DataGridCustomTextBoxColumn : DataGridCustomColumnBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridCustomTextBoxColumn()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="metadata"></param>
        public DataGridCustomTextBoxColumn(ColumnMetadata metadata) : base(metadata)
        {
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// 编辑器
        /// </summary>
        public GridTextBox TextBox
        {
            get
            {
                // The "as" cast returns null when HostedControl is null or is some other control
                // type, for example when a subclass overrides CreateHostedControl.
                return HostedControl as GridTextBox;
            }
        }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 创建编辑器
        /// </summary>
        /// <returns></returns>
        protected override Control CreateHostedControl()
        {
            // Alignment and DataGrid are copied once, when the editor is built, so a later change
            // to the column's Alignment does not reach an editor that already exists.
            return new GridTextBox()
            {
                BorderStyle = BorderStyle.None,
                Multiline = true,
                TextAlign = this.Alignment,
                Grid = this.DataGrid
            };
        }

        /// <summary>
        /// 获取绑定属性名
        /// </summary>
        /// <returns></returns>
        protected override string GetBoundPropertyName()
        {
            // The returned name must match a property on the control built above; here it is the
            // text box's Text.
            return "Text";
        }

        #endregion 方法
    }
}
