/*
 * Describes the access-notes list screen: its label, save and error messages, a two-column grid of
 * inherited odometer fields, and four row buttons. Each grid and button property builds a new
 * metadata object on every get, so changing one returned copy does not affect the next read.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class AccessNoteListViewMetadata : AccessNoteViewMetadata
    {
        /// <summary>
        /// Protected, so only derived types construct it. The label doubles as the tag and the
        /// tooltip text.
        /// </summary>
        protected AccessNoteListViewMetadata()
        {
            Label = "Access Notes";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Access Notes...";
            ErrorMsg = "Unable to save Access Notes.";
        }

        public GridMetadata AccessNotesGrid
        {
            get
            {
                // Post-increment numbers the columns in declaration order: the reading gets index
                // 0 and the increment gets 1. A column inserted between them shifts the later
                // indexes with no other edits.
                var index = 0;

                var gridMetadata = new GridMetadata
                {
                    Name = "Access Notes",
                    Section = 5,
                    Columns =
                    {
                        new ColumnMetadata(OdometerReading)
                        {
                            Index = index++,
                            Section = 5,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Width = 100
                        },
                        new ColumnMetadata(OdometerIncrement)
                        {
                            Index = index++,
                            Section = 5,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Width = 75
                        }
                    }
                };

                return gridMetadata;
            }
        }


        /// <summary>
        /// The row buttons all sit in section 10, none can be undone, and their labels show keys
        /// F5, F3, F2 and F6.
        /// </summary>
        public ButtonMetadata BtnInsertBelow
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Ins. Below F5",
                    Name = "_btnInsertBelow",
                    Section = 10
                };
            }
        }

        public ButtonMetadata BtnInsertAbove
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Ins. Above F3",
                    Name = "_btnPhoto",
                    Section = 10
                };
            }
        }

        /// <summary>
        /// Overrides the inherited reset button so it joins the other row buttons in section 10.
        /// </summary>
        public override ButtonMetadata BtnResetToZero
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Reset to 0 F2",
                    Name = "_btnResetToZero",
                    Section = 10
                };
            }
        }

        public ButtonMetadata BtnDelete
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Delete F6",
                    Name = "_btnDelete",
                    Section = 10
                };
            }
        }
    }
}
