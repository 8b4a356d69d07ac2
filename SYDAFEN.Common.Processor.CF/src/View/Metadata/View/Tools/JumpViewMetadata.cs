/*
 * Describes the "Jump to Tree" tool: its title, and two integer-only input fields for a tree
 * number and a sector number. The tree field allows 5 characters and the sector field allows 2.
 * Each property builds new metadata on every access.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class JumpViewMetadata : ViewMetadata
    {
        public JumpViewMetadata()
        {
            Label = "Jump to Tree ...";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        public ControlMetadata JumpTarget
        {
            get
            {
                var meta = new ControlMetadata
                {
                    Label = "Jump to Tree Number: ",
                    MaxLen = 5,
                    NumericType = Numeric.IntNumeric,
                    ToolTip = new TextToolTip("Type the tree number and press Enter")
                };
                // This assignment replaces the tooltip set in the initializer above, so the
                // returned field shows "Type the tree number".
                meta.ToolTip = new TextToolTip("Type the tree number");
                return meta;
            }
        }

        public ControlMetadata SectorTarget
        {
            get
            {
                var meta = new ControlMetadata
                {
                    Label = "Jump to Sector Number: ",
                    MaxLen = 2,
                    NumericType = Numeric.IntNumeric,
                    ToolTip = new TextToolTip("Type the sector number and press Enter")
                };
                // As with the tree field, this replaces the initializer's tooltip, so "Type the
                // sector number" is the text returned.
                meta.ToolTip = new TextToolTip("Type the sector number");
                return meta;
            }
        }
    }
}
