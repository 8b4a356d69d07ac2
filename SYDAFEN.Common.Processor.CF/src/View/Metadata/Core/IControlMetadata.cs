/*
 * Extends property metadata with a control's display settings, such as colours, font, format,
 * label and tooltip; Enabled is the only one here without a setter.
 */
using System.Drawing;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public interface IControlMetadata:IPropertyMetadata
    {
        Color BackColor { get; set; }
        bool Enabled { get; }
        Font Font { get; set; }
        Color ForeColor { get; set; }
        string Format { get; set; }
        bool HasTool { get; set; }
        string Label { get; set; }
        bool ReadOnly { get; set; }
        string Tag { get; set; }
        IToolTip ToolTip { get; set; }
    }
}
