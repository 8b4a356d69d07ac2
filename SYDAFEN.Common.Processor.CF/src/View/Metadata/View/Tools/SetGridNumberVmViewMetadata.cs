/*
 * Describes the Set Grid# tool: two fixed captions with key hints and a grid number box bound to
 * the TbGridValue member, each built new on every read. The save and error messages are left
 * empty.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Tool;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class SetGridNumberVmViewMetadata : ClassViewMetadata<SetGridNumberVmMetadata>
    {
        /// <summary>
        /// Protected, so only a derived class can create this metadata.
        /// </summary>
        protected SetGridNumberVmViewMetadata()
        {
            ErrorMsg = string.Empty;
            Label = "Set Grid#";
            Tag = Label;
            this.ToolTip = new TextToolTip(Label);
            SaveMsg = string.Empty;
        }

        public ControlMetadata LblEscape
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "ESC= Exit, ENTER=Set",
                    MaxLen = 10
                };
                return result;
            }
        }

        public ControlMetadata LblGrid
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Grid#:",
                    MaxLen = 10
                };
                return result;
            }
        }

        public ControlMetadata TbGridValue
        {
            get
            {
                // Format "D" is the integer decimal format, so the value shows as a whole number
                // such as 12.
                var result = new ControlMetadata(ClassMetadata.TbGridValue)
                {
                    Label = "Grid#",
                    ToolTip = new TextToolTip("Enter Grid#"),
                    Format = "D"
                };
                return result;
            }
        }
    }
}
