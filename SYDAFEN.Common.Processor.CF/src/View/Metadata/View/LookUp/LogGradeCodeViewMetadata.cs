/*
 * Describes the LogGrade lookup picker: its prompt, a default code of "D" and a plain text
 * tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("LogGrade")]
    public class LogGradeCodeViewMetadata : CodeViewMetadata
    {
        public LogGradeCodeViewMetadata()
        {
            Label = "Select Log Grade";
            DefaultCode = "D";
            ToolTip = new TextToolTip("Select a log grade.");
        }
    }
}
