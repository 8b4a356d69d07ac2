using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// Editable text column: a borderless text box edits the cell.
    /// </summary>
    public class EditableTextBoxColumn : EditableColumnBase
    {
        public EditableTextBoxColumn()
        {
        }

        public EditableTextBoxColumn(ColumnMetadata metadata) : base(metadata)
        {
        }

        /// <summary>
        /// Move on to the next column once the text is complete.
        /// </summary>
        public bool GoToNextColumnWhenTextCompleate { get; set; }

        protected override Control CreateHostedControl()
        {
            return new TextBox
            {
                BorderStyle = BorderStyle.None,
                TextAlign = Alignment
            };
        }

        protected override string GetBoundPropertyName()
        {
            return "Text";
        }
    }
}
