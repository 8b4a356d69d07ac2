/*
 * Describes the random number tool screen: a plot seed input and a read-only grid of numbers. Each
 * property getter builds fresh metadata objects on every call, so callers can change what they
 * receive without affecting later reads. The grid's columns are all copied from ColumnAll, a blank
 * ControlMetadata, and then given a label, index and width; only the labels and read-only flags
 * differ between them.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class RandomNumberViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Label is the empty string, and Tag and the tooltip text are both taken from it, so all
        /// three stay empty.
        /// </summary>
        public RandomNumberViewMetadata()
        {
            Label = string.Empty;
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// Returns a new empty ControlMetadata on each read; the grid columns use it only as a
        /// blank template.
        /// </summary>
        public ControlMetadata ColumnAll
        {
            get
            {
                var control = new ControlMetadata();
                return control;
            }
        }

        /// <summary>
        /// MaxLen 2 with Numeric.Integer limits the seed to a whole number of at most two
        /// characters.
        /// </summary>
        public ControlMetadata PlotSeed
        {
            get
            {
                var control = new ControlMetadata
                {
                    Label = "Plot Seed:",
                    MaxLen = 2,
                    NumericType = Numeric.Integer,
                    ToolTip = new TextToolTip("Enter Plot Number")
                };

                return control;
            }
        }

        /// <summary>
        /// New rows are blocked and headers hidden, so the grid shows only the rows the tool fills
        /// in. Every column is Frozen with Text type.
        /// </summary>
        public GridMetadata RandomNumberGrid
        {
            get
            {
                var index = 0;

                var gridMetadata = new GridMetadata
                {
                    Name = "Stump Tally List",
                    AllowNewRows = false,
                    HeadersVisible = false
                };

                // The first three columns, "plt", "r100" and "brg", are turned off with Enabled =
                // false. The columns from "brg90" onward are marked ReadOnly instead.
                gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                {
                    Label = "plt",
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 44,
                    Enabled = false
                });

                gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                {
                    Label = "r100",
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 44,
                    Enabled = false
                });

                gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                {
                    Label = "brg",
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 44,
                    Enabled = false
                });

                gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                {
                    Label = "brg90",
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 44,
                    ReadOnly = true
                });

                // This takes index 4; the column with label "1" at index 5 comes from the loop
                // below.
                gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                {
                    Label = "1",
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 32,
                    ReadOnly = true
                });

                // Adds 19 numbered columns, making 24 in all. Trace: the loop starts with index at
                // 5, so i = 1 to 18 get indices 5 to 22. At i = 19, index++ gives 23 and leaves
                // index at 24, and tempIndex is then set to 24, so the last column takes Index 24
                // and no column takes 23.
                for (var i = 1; i < 20; i++)
                {
                    var tempIndex = index++;
                    if (i == 19) tempIndex = index;

                    gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
                    {
                        Label = i.ToString(),
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ColumnType = ColumnType.Text,
                        Index = tempIndex,
                        Width = 32,
                        ReadOnly = true
                    });
                }

                return gridMetadata;
            }
        }
    }
}
