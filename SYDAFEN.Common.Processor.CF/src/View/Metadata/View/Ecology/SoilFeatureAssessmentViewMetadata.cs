/*
 * Describes how the soil features screen presents each field of SoilFeatureAssessmentMetadata. The
 * constructor sets the screen-level label, tag, tooltip, save message and error message. Each
 * property getter builds a new ControlMetadata or GridMetadata from the matching ClassMetadata
 * member. Depth fields share section 5 and a one-decimal format, descriptive fields share section
 * 1, and the two soil description grids sit in sections 10 and 15. Nothing is cached, so every
 * read of a property returns a new object, and any edit a caller makes to it is gone on the next
 * read. Most tooltips are built from the control's Name after construction rather than from a
 * fixed string.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    using Core;

    /// <summary>
    /// Section GQ.
    /// </summary>
    public class SoilFeatureAssessmentViewMetadata : ClassViewMetadata<SoilFeatureAssessmentMetadata>
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes an instance of <see cref="SoilFeatureAssessmentViewMetadata"/>.
        /// </summary>
        public SoilFeatureAssessmentViewMetadata()
        {
            ErrorMsg = "Unable to save the Soil Features data.";
            // Label is assigned before Tag and ToolTip because both read it; if it were moved
            // below them, they would take the previous value of Label instead.
            Label = "Soil Features";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Soil Features ...";
        }

        #endregion Constructors

        #region Properties (19)

        /// <summary>
        /// Returns the bedrock depth.
        /// </summary>
        public ControlMetadata BedrockDepth
        {
            // A new ControlMetadata is built on every get, so two reads of this property give two
            // separate objects.
            get
            {
                // F1 is the .NET fixed-point format with one decimal place, so a depth of 12.34 is
                // shown as 12.3; every depth control in this class uses the same format and
                // section 5.
                var metadata = new ControlMetadata(ClassMetadata.BedrockDepth)
                {
                    Format = "F1",
                    Label = "Bedrock:",
                    Section = 5,
                };

                // The tooltip is set after the initializer so that it can read metadata.Name. The
                // initializer never sets Name, so the text uses the Name the object holds once
                // constructed, giving "Enter " plus that name plus a full stop.
                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }
        
        /// <summary>
        /// Returns the carbonates depth.
        /// </summary>
        public ControlMetadata CarbonatesDepth
        {
            get
            {
                // Same layout as BedrockDepth: one decimal place, section 5, and a tooltip derived
                // from the name.
                var metadata = new ControlMetadata(ClassMetadata.CarbonatesDepth)
                {
                    Format = "F1",
                    Label = "Carbonates:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the depth is not applicable.
        /// </summary>
        public ControlMetadata DepthIsNotApplicable
        {
            get
            {
                // Unlike the depth controls, its tooltip is a fixed string set inside the
                // initializer, since it does not depend on Name, and it sets no Format.
                return new ControlMetadata(ClassMetadata.DepthIsNotApplicable)
                {
                    Label = "Not Applicable",
                    Section = 5,
                    ToolTip = new TextToolTip("Indicate if depths apply.")
                };
            }
        }

        /// <summary>
        /// Returns the frozen layer.
        /// </summary>
        public ControlMetadata FrozenLayerDepth
        {
            get
            {
                // Grouped with the other depths in section 5, with one-decimal formatting.
                var metadata = new ControlMetadata(ClassMetadata.FrozenLayerDepth)
                {
                    Format = "F1",
                    Label = "Frozen Layer:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the humus form.
        /// </summary>
        public ControlMetadata HumusForm
        {
            get
            {
                // Descriptive fields such as this one go in section 1 and set no Format.
                var metadata = new ControlMetadata(ClassMetadata.HumusForm)
                {
                    Label = "Humus Form:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns a label representing F6 for toggling the pin and dominant stratum primness.
        /// </summary>
        public ControlMetadata LblF6Toggle
        {
            get
            {
                // Built with the parameterless constructor, so it is tied to no ClassMetadata
                // member and sets neither Section nor ToolTip; only its label text is supplied.
                return new ControlMetadata
                {
                    Label = "F6 - Toggle Pin/Dominant Stratum"
                };
            }
        }

        /// <summary>
        /// Returns the measurement location.
        /// </summary>
        public ControlMetadata MeasurementLocation
        {
            get
            {
                // Unlike the other section 1 labels, this one has no trailing colon.
                var metadata = new ControlMetadata(ClassMetadata.MeasurementLocation)
                {
                    Label = "Measurement Location",
                    Section = 1,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the mottles depth.
        /// </summary>
        public ControlMetadata MottlesDepth
        {
            get
            {
                // Another section 5 depth shown to one decimal place.
                var metadata = new ControlMetadata(ClassMetadata.MottlesDepth)
                {
                    Format = "F1",
                    Label = "Mottles:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the organic description grid.
        /// </summary>
        public GridMetadata OrganicSoilDescriptionGrid
        {
            get
            {
                // Column positions come from this counter. The first column takes 0 and
                // post-increments, and the second takes the current value 1 without incrementing,
                // since no column follows it.
                var index = 0;
                // MaxRows limits this grid to 3 rows; the soil description grid below sets no
                // limit.
                var metadata = new GridMetadata
                {
                    MaxRows = 3,
                    Name = "Organic Soil Description",
                    Section = 10
                };

                // A new SoilDescriptionMetadata supplies the column definitions; it is built on
                // every read of this property and is not shared with the other grid.
                var soilClassMetadata = new SoilDescriptionMetadata();

                // Both columns of this grid are frozen, and each is 70 wide.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.HorizonDescription)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the organic horizon."),
                    Width = 70
                });

                // Index is read here without ++ because this is the last column. A column added
                // after it needs this changed to index++, or the new column would also get 1.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.Depth)
                {
                    Format = "F1",
                    Index = index,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the depth."),
                    Width = 70
                });

                return metadata;
            }
        }

        /// <summary>
        /// Returns the pit depth.
        /// </summary>
        public ControlMetadata PitDepth
        {
            get
            {
                // Pit bottom depth, with the same one-decimal format and section 5 as the other
                // depths.
                var metadata = new ControlMetadata(ClassMetadata.PitDepth)
                {
                    Format = "F1",
                    Label = "Pit Bottom:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the predominant surficial material.
        /// </summary>
        public ControlMetadata PredominantSurficialMaterial
        {
            get
            {
                // Section 1 descriptive field with an abbreviated label and a tooltip built from
                // its name.
                var metadata = new ControlMetadata(ClassMetadata.PredominantSurficialMaterial)
                {
                    Label = "Pred. Surf. Material:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the root restriction pan depth.
        /// </summary>
        public ControlMetadata RootRestPanDepth
        {
            get
            {
                // Depth control in section 5, formatted to one decimal place.
                var metadata = new ControlMetadata(ClassMetadata.RootRestPanDepth)
                {
                    Format = "F1",
                    Label = "Root Rest:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the secondary surficial material.
        /// </summary>
        public ControlMetadata SecondarySurficialMaterial
        {
            get
            {
                // Paired with PredominantSurficialMaterial in section 1, with the same abbreviated
                // label style.
                var metadata = new ControlMetadata(ClassMetadata.SecondarySurficialMaterial)
                {
                    Label = "Sec. Surf. Material:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the soil classification.
        /// </summary>
        public ControlMetadata SoilClassification
        {
            get
            {
                // Section 1 field whose tooltip reads "Enter " followed by the control's Name and
                // a full stop.
                var metadata = new ControlMetadata(ClassMetadata.SoilClassification)
                {
                    Label = "Classification:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the soil color.
        /// </summary>
        public ControlMetadata SoilColor
        {
            get
            {
                // Section 1 field whose label uses the spelling Colour.
                var metadata = new ControlMetadata(ClassMetadata.SoilColor)
                {
                    Label = "Colour:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the soil description grid.
        /// </summary>
        public GridMetadata SoilDescriptionGrid
        {
            get
            {
                // Counter for column order: the eight columns below take indexes 0 through 7, and
                // the last one reads index without incrementing.
                var index = 0;
                // No MaxRows is set here, unlike the organic grid, and this grid sits in section
                // 15.
                var metadata = new GridMetadata
                {
                    Name = "Soil Description",
                    Section = 15
                };

                // This SoilDescriptionMetadata instance is separate from the one in
                // OrganicSoilDescriptionGrid and is built fresh on each read.
                var soilClassMetadata = new SoilDescriptionMetadata();

                // The first two columns match the organic grid's definitions, except that they are
                // not frozen here.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.HorizonDescription)
                {
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the organic horizon."),
                    Width = 70
                });

                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.Depth)
                {
                    Format = "F1",
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the depth."),
                    Width = 70
                });

                // HasTool is set only on the colour and texture columns of this grid.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.SoilColor)
                {
                    HasTool = true,
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the color."),
                    Width = 70
                });

                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.SoilTexture)
                {
                    HasTool = true,
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the texture."),
                    Width = 70
                });

                // The four coarse fragment columns follow in order: total, then gravel, cobble and
                // stone.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.CoarseFragmentsPercent)
                {
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the total percent."),
                    Width = 70
                });

                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.CoarseFragmentsGravelPercent)
                {
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the gravel percent."),
                    Width = 70
                });

                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.CoarseFragmentsCobblePercent)
                {
                    Index = index++,
                    ToolTip = new TextToolTip("Enter the cobble percent."),
                    Width = 70
                });

                // This is the last column, so index is used as is and the column takes 7.
                metadata.Columns.Add(new ColumnMetadata(soilClassMetadata.CoarseFragmentsStonePercent)
                {
                    Index = index,
                    ToolTip = new TextToolTip("Enter the stone percent."),
                    Width = 70
                });

                return metadata;
            }
        }

        /// <summary>
        /// Returns the soil drainage.
        /// </summary>
        public ControlMetadata SoilDrainage
        {
            get
            {
                // Section 1 field with a tooltip built from its name.
                var metadata = new ControlMetadata(ClassMetadata.SoilDrainage)
                {
                    Label = "Drainage:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the soil moisture.
        /// </summary>
        public ControlMetadata SoilMoisture
        {
            get
            {
                // Same pattern as the other descriptive fields: section 1, with no format.
                var metadata = new ControlMetadata(ClassMetadata.SoilMoisture)
                {
                    Label = "Moisture:",
                    Section = 1
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        /// <summary>
        /// Returns the water table depth.
        /// </summary>
        public ControlMetadata WaterTableDepth
        {
            get
            {
                // Depth control in section 5 formatted to one decimal place, like the other
                // depths.
                var metadata = new ControlMetadata(ClassMetadata.WaterTableDepth)
                {
                    Format = "F1",
                    Label = "Water Table:",
                    Section = 5,
                };

                metadata.ToolTip = new TextToolTip(string.Format("Enter {0}.", metadata.Name));

                return metadata;
            }
        }

        #endregion Properties
    }
}
