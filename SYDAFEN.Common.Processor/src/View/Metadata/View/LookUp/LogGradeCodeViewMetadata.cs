/*
 * Defines the log grade lookup field, tied by its LookupSource attribute to the "LogGrade" code
 * set, giving its prompt label, tooltip text and default code "D".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("LogGrade")]
    public class LogGradeCodeViewMetadata : CodeViewMetadata
    {
        public LogGradeCodeViewMetadata()
        {
            this.Label = "Select Log Grade";
            this.DefaultCode = "D";
            this.ToolTip = new TextToolTip("Select a log grade.");
        }
    }
}
