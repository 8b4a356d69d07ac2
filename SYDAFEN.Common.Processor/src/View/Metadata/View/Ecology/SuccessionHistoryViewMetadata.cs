/*
 * Defines how the succession history screen presents SuccessionHistoryMetadata, with each property
 * getter building a new button, label, control or grid description on every read. The constructor
 * sets the screen label and the save and error messages. Two grids are assembled column by column
 * from TreeCoverOriginViewMetadata and SuccessionHistoryTreatmentViewMetadata. In each grid, a
 * running counter numbers the columns, and some columns name a lookup source. Field controls wrap
 * members of the class metadata, while buttons and labels carry text only.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
public class SuccessionHistoryViewMetadata : ClassViewMetadata<SuccessionHistoryMetadata>
{
    /// <summary>
    /// COL_WIDTH is used by all three origins grid columns and COL_WIDTH2 by all three treatments
    /// grid columns, so changing one constant resizes a whole grid.
    /// </summary>
    private const int COL_WIDTH = 88;
    private const int COL_WIDTH2 = 84;
    private const int SEQ_WIDTH = 70;

    public SuccessionHistoryViewMetadata()
    {
        ErrorMsg = "Unable to save the Succession Additional data.";
        Label = "Succession Additional";
        // Tag and ToolTip reuse Label and must follow its assignment.
        Tag = Label;
        ToolTip = new TextToolTip(Label);
        SaveMsg = "Saving Succession Additional ...";
    }

    /// <summary>
    /// Hidden through IsVisible = false while still given a label and tooltip; the F2 and F3
    /// buttons leave visibility unset.
    /// </summary>
    public ButtonMetadata BtnF12Comments
    {
        get
        {
            return new ButtonMetadata
            {
                IsVisible = false,
                Label = "Notes F12",
                ToolTip = new TextToolTip("Press to add note"),
            };
        }
    }

    public ButtonMetadata BtnF2Add
    {
        get
        {
            return new ButtonMetadata
            {
                Label = "Add F2",
                ToolTip = new TextToolTip("Press to add row to current grid"),
            };
        }
    }

    public ButtonMetadata BtnF3Delete
    {
        get
        {
            return new ButtonMetadata
            {
                Label = "Delete F3",
                ToolTip = new TextToolTip("Press to delete row from current grid"),
            };
        }
    }

    /// <summary>
    /// Label-only entries built with the parameterless constructor, bound to no field.
    /// </summary>
    public ControlMetadata LblPlotTreeTreatment
    {
        get
        {
            return new ControlMetadata
            {
                Label = "Plot Tree Treatment",
            };
        }
    }

    public ControlMetadata LblTreeCoverOrigin
    {
        get
        {
            return new ControlMetadata
            {
                Label = "Tree Cover Origin",
            };
        }
    }

    /// <summary>
    /// Capped at ten rows, in Section 20. The counter gives Origin index 0, RangeType 1 and Year 2,
    /// with the last column reading col without incrementing.
    /// </summary>
    public GridMetadata OriginsGridMetadata
    {
        get
        {
            var col = 0;
            var result = new GridMetadata
            {
                MaxRows = 10,
                Name = "Succession History Origins",
                Section = 20,
            };

            var v = new TreeCoverOriginViewMetadata();

            // Only this first column sets its own Section, 21. It and RangeType each name a
            // different LookupSource and set HasTool, while Year has neither.
            result.Columns.Add(new ColumnMetadata(v.Origin)
            {
                Index = col++,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                Width = COL_WIDTH,
                HasTool = true,
                ToolTip = new TextToolTip("Select origin."),
                Section = 21,
                LookupSource = "VegetativeCoverOrigin",
            });

            result.Columns.Add(new ColumnMetadata(v.RangeType)
            {
                Index = col++,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                ToolTip = new TextToolTip("Select range type."),
                HasTool = true,
                Width = COL_WIDTH,
                LookupSource = "VegetativeRegeneration",
            });

            result.Columns.Add(new ColumnMetadata(v.Year)
            {
                Index = col,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                ToolTip = new TextToolTip("Enter the regen year."),
                Width = COL_WIDTH,
            });

            return result;
        }
    }

    /// <summary>
    /// StandStructure sets Section 10, while SuccessionStage sets none and so keeps the
    /// ControlMetadata default.
    /// </summary>
    public ControlMetadata StandStructure
    {
        get
        {
            return new ControlMetadata(ClassMetadata.StandStructure)
            {
                Label = "Stand Structure:",
                Section = 10,
            };
        }
    }

    public ControlMetadata SuccessionStage
    {
        get
        {
            return new ControlMetadata(ClassMetadata.SuccessionStage)
            {
                Label = "Succession Stage:",
            };
        }
    }

    /// <summary>
    /// Treatments grid in Section 30 with no MaxRows set. The counter numbers TreatmentType 0,
    /// TreatmentYear 1 and TreatmentPercent 2.
    /// </summary>
    public GridMetadata TreatmentsGridMetadata
    {
        get
        {
            var col = 0;
            var result = new GridMetadata
            {
                Name = "Succession History Treatments",
                Section = 30,
            };

            var v = new SuccessionHistoryTreatmentViewMetadata();

            // Only the type column has a lookup, a tool and its own Section, 31, mirroring the
            // first column of the origins grid.
            result.Columns.Add(new ColumnMetadata(v.TreatmentType)
            {
                Index = col++,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                ToolTip = new TextToolTip("Select the treatment type."),
                HasTool = true,
                Width = COL_WIDTH2,
                Section = 31,
                LookupSource = "PlotTreatmentType",
            });

            result.Columns.Add(new ColumnMetadata(v.TreatmentYear)
            {
                Index = col++,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                ToolTip = new TextToolTip("Enter the treatment year."),
                Width = COL_WIDTH2,
            });

            result.Columns.Add(new ColumnMetadata(v.TreatmentPercent)
            {
                Index = col,
                ColumnVisibility = ColumnVisibility.Frozen,
                AutoSize = AutoSize.NotSet,
                ColumnType = ColumnType.Text,
                ToolTip = new TextToolTip("Enter the extend percent."),
                Width = COL_WIDTH2,
            });

            return result;
        }
    }

    /// <summary>
    /// Wraps WetlandClass with nothing set, so its label, section and tooltip all keep the
    /// ControlMetadata defaults.
    /// </summary>
    public ControlMetadata WetlandClass
    {
        get
        {
            return new ControlMetadata(ClassMetadata.WetlandClass);
        }
    }
}
}
