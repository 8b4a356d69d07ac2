/*
 * Defines how the soil features screen presents SoilFeatureAssessmentMetadata. The constructor
 * sets the screen-level label and the save and error messages. Each property getter builds a
 * ControlMetadata or GridMetadata that wraps one field, with a label, a section number, an
 * optional display format and a tooltip. Depth fields are grouped in Section 5 with the F1 format,
 * and descriptive fields in Section 1. The two horizon grids sit in Sections 10 and 15 and take
 * their columns from a new SoilDescriptionMetadata. No state is kept between calls, and every read
 * of a property returns a newly built object.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
/// <summary>
/// The generic argument ties this view to SoilFeatureAssessmentMetadata, and the ClassMetadata
/// members read by the getters below are the fields each control binds to.
/// </summary>
public class SoilFeatureAssessmentViewMetadata : ClassViewMetadata<SoilFeatureAssessmentMetadata>
{
    public SoilFeatureAssessmentViewMetadata()
    {
        ErrorMsg = "Unable to save the Soil Features data.";
        Label = "Soil Features";
        // Tag and ToolTip copy Label, so they must come after the Label assignment; placed above
        // it, they would pick up whatever Label held before.
        Tag = Label;
        ToolTip = new TextToolTip(Label);
        SaveMsg = "Saving Soil Features ...";
    }

    /// <summary>
    /// Built anew on each read, so changing the returned object does not alter what the next read
    /// returns. F1 is the .NET fixed-point format with one decimal, so a value of 12.34 displays as
    /// 12.3.
    /// </summary>
    public ControlMetadata BedrockDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.BedrockDepth)
            {
                Format = "F1",
                Label = "Bedrock:",
                Section = 5,
            };

            // The tooltip is assigned after the initializer because C# does not allow result to be
            // used inside its own object initializer. The text reuses the Name the control carries
            // once constructed, so a Name of X gives "Enter X.".
            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Follows the same pattern as BedrockDepth: a Section 5 depth control with F1 formatting and a
    /// tooltip derived from its Name.
    /// </summary>
    public ControlMetadata CarbonatesDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.CarbonatesDepth)
            {
                Format = "F1",
                Label = "Carbonates:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// This control sets no Format, and its tooltip is fixed text rather than built from Name, so
    /// it can be set inside the initializer. It shares Section 5 with the depth controls.
    /// </summary>
    public ControlMetadata DepthIsNotApplicable
    {
        get
        {
            return new ControlMetadata(ClassMetadata.DepthIsNotApplicable)
            {
                Label = "Not Applicable",
                Section = 5,
                ToolTip = new TextToolTip("Indicate if depths apply."),
            };
        }
    }

    public ControlMetadata FrozenLayerDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.FrozenLayerDepth)
            {
                Format = "F1",
                Label = "Frozen Layer:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Descriptive fields such as this one carry no Format and are placed in Section 1, apart from
    /// the depth group in Section 5.
    /// </summary>
    public ControlMetadata HumusForm
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.HumusForm)
            {
                Label = "Humus Form:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Built with the parameterless ControlMetadata constructor, so it is bound to no field of the
    /// class metadata and supplies only its label text.
    /// </summary>
    public ControlMetadata LblF6Toggle
    {
        get
        {
            return new ControlMetadata
            {
                Label = "F6 - Toggle Pin/Dominant Stratum",
            };
        }
    }

    public ControlMetadata MeasurementLocation
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.MeasurementLocation)
            {
                Label = "Measurement Location",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata MottlesDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.MottlesDepth)
            {
                Format = "F1",
                Label = "Mottles:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Builds a two-column horizon grid capped at three rows. Its columns come from a new
    /// SoilDescriptionMetadata rather than from ClassMetadata, so they describe fields of each
    /// horizon row.
    /// </summary>
    public GridMetadata OrganicSoilDescriptionGrid
    {
        get
        {
            // index is post-incremented for every column except the last, which takes the current
            // value unchanged. Here the horizon column gets 0 and the depth column gets 1.
            var index = 0;
            var result = new GridMetadata
            {
                MaxRows = 3,
                Name = "Organic Soil Description",
                Section = 10,
            };

            var v = new SoilDescriptionMetadata();

            result.Columns.Add(
                new ColumnMetadata(v.HorizonDescription)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the organic horizon."),
                    Width = 70,
                });

            // The depth column uses the same one-decimal F1 format as the depth controls, frozen
            // and 70 wide like the horizon column.
            result.Columns.Add(new ColumnMetadata(v.Depth)
            {
                Format = "F1",
                Index = index,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the depth."),
                Width = 70,
            });

            return result;
        }
    }

    public ControlMetadata PitDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.PitDepth)
            {
                Format = "F1",
                Label = "Pit Bottom:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata PredominantSurficialMaterial
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.PredominantSurficialMaterial)
            {
                Label = "Pred. Surf. Material:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata RootRestPanDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.RootRestPanDepth)
            {
                Format = "F1",
                Label = "Root Rest:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata SecondarySurficialMaterial
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.SecondarySurficialMaterial)
            {
                Label = "Sec. Surf. Material:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata SoilClassification
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.SoilClassification)
            {
                Label = "Classification:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata SoilColor
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.SoilColor)
            {
                Label = "Colour:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Sets no MaxRows, so the row limit is whatever GridMetadata defaults to. It lays out eight
    /// frozen columns, each 70 wide, in Section 15.
    /// </summary>
    public GridMetadata SoilDescriptionGrid
    {
        get
        {
            // The counter numbers the columns 0 to 7 in the order they are added; the
            // stone-percent column reads index without incrementing and gets 7. A column added in
            // the middle needs index++, and only the final Add should use index alone.
            var index = 0;
            var result = new GridMetadata
            {
                Name = "Soil Description",
                Section = 15,
            };

            var v = new SoilDescriptionMetadata();

            result.Columns.Add(
                new ColumnMetadata(v.HorizonDescription)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the organic horizon."),
                    Width = 70,
                });

            result.Columns.Add(new ColumnMetadata(v.Depth)
            {
                Format = "F1",
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the depth."),
                Width = 70,
            });

            // Only the colour and texture columns of this grid set HasTool.
            result.Columns.Add(new ColumnMetadata(v.SoilColor)
            {
                HasTool = true,
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the color."),
                Width = 70,
            });

            result.Columns.Add(new ColumnMetadata(v.SoilTexture)
            {
                HasTool = true,
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the texture."),
                Width = 70,
            });

            // The coarse fragment columns come in the order total, gravel, cobble, stone, with
            // indexes 4 to 7. They have no Format, unlike the depth column.
            result.Columns.Add(new ColumnMetadata(v.CoarseFragmentsPercent)
            {
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the total percent."),
                Width = 70,
            });

            result.Columns.Add(new ColumnMetadata(v.CoarseFragmentsGravelPercent)
            {
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the gravel percent."),
                Width = 70,
            });

            result.Columns.Add(new ColumnMetadata(v.CoarseFragmentsCobblePercent)
            {
                Index = index++,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the cobble percent."),
                Width = 70,
            });

            result.Columns.Add(new ColumnMetadata(v.CoarseFragmentsStonePercent)
            {
                Index = index,
                ColumnVisibility = ColumnVisibility.Frozen,
                ToolTip = new TextToolTip("Enter the stone percent."),
                Width = 70,
            });

            return result;
        }
    }

    /// <summary>
    /// Drainage and Moisture follow the descriptive pattern: Section 1, no Format, and a tooltip
    /// built from Name.
    /// </summary>
    public ControlMetadata SoilDrainage
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.SoilDrainage)
            {
                Label = "Drainage:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    public ControlMetadata SoilMoisture
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.SoilMoisture)
            {
                Label = "Moisture:",
                Section = 1,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }

    /// <summary>
    /// Last of the depth controls; like the others, it uses Section 5, the F1 format and a tooltip
    /// built from its Name.
    /// </summary>
    public ControlMetadata WaterTableDepth
    {
        get
        {
            var result = new ControlMetadata(ClassMetadata.WaterTableDepth)
            {
                Format = "F1",
                Label = "Water Table:",
                Section = 5,
            };

            result.ToolTip = new TextToolTip(string.Format("Enter {0}.", result.Name));

            return result;
        }
    }
}
}
