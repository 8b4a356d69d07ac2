/*
 * Describes how the site classification screen shows its fields: a few standalone controls, a
 * read-only calculated field, a uniformity control bound to the class metadata, and a grid of site
 * ecosystem location rows. Each property getter builds and returns a new metadata object on every
 * read. No state is shared between calls, so a caller may change what it gets back without
 * affecting later reads. The grid getter pulls its column definitions from a fresh
 * SiteEcosystemLocationVmMetadata and wraps each property in a ControlMetadata and then a
 * ColumnMetadata, giving them ascending column indexes.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using System.Runtime.CompilerServices;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// The generic argument fixes the type of the inherited ClassMetadata, which SiteUniformity
    /// reads from below.
    /// </summary>
    public class SiteClassificationViewMetadata : ClassViewMetadata<SiteEcosystemDescriptionMetadata>
    {
        /// <summary>
        /// The constructor is protected, so only derived classes can create an instance. Tag and
        /// the tooltip are both taken from Label, so changing the label text changes all three.
        /// </summary>
        protected SiteClassificationViewMetadata()
        {
            Label = "Site Classification";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Site Classification ...";
            ErrorMsg = "Unable to save Site Classification.";
        }

        /// <summary>
        /// This getter and the other simple getters set only display options and pass no property
        /// metadata to ControlMetadata, unlike SiteUniformity.
        /// </summary>
        public ControlMetadata EcosystemDescription
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Site Series"
                };
                return controlMetadata;
            }
        }

        public ControlMetadata EcosystemLocation
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Ecosystem Location"
                };
                return controlMetadata;
            }
        }

        public ControlMetadata Lcc
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Land Cover Component"
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// ReadOnly stops the user from editing this field; the tooltip tells them the value is
        /// calculated.
        /// </summary>
        public ControlMetadata MapBasedBec
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Map Based BEC:",
                    ToolTip = new TextToolTip("Map Based BEC read-only (Calculated)."),
                    ReadOnly = true
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Unlike MapBasedBec this field can be edited, and HasTool asks for a tool beside the
        /// control.
        /// </summary>
        public ControlMetadata ObservedBec
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Observed BEC:",
                    ToolTip = new TextToolTip("Observed BEC."),
                    HasTool = true
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Makes a grid limited by MaxRows to three rows, placed in section 1 along with all of its
        /// columns.
        /// </summary>
        public GridMetadata SiteEcosystemLocationsGrid
        {
            get
            {
                // Each column except the last reads this counter and then increments it, so the
                // columns get indexes in the order they are added: Location 0, SMR 1, SNR 2, % 3,
                // L1 4, L2 5, L3 6, L4 7 and L5 8.
                int columnIndex = 0;
                var gridMetadata = new GridMetadata
                {
                    Name = "Site Ecosystem Locations List",
                    MaxRows = 3,
                    Section = 1
                };

                // The row metadata object is created here only to supply the PropertyMetadata for
                // each column. Each of its getters returns a new object, so the columns share no
                // property metadata.
                var vm = new SiteEcosystemLocationVmMetadata();
                //Location
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.Location))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        ReadOnly = true,
                        Width = 100,
                    }
                );

                //SoilMoistureRegime
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.SoilMoistureRegime))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        HasTool = true,
                        Index = columnIndex++,
                        Section = 1,
                        Width = 68
                    }
                );

                //SoilNutrientRegime
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.SoilNutrientRegime))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        HasTool = true,
                        Width = 68
                    }
                );

                //SiteSeriesPercentage
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.SiteSeriesPercentage))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        HasTool = true,
                        Width = 68
                    }
                );

                //L1
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.L1))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        Width = 68
                    }
                );

                //L2
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.L2))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        Width = 68
                    }
                );

                //L3
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.L3))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        Width = 68
                    }
                );

                //L4
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.L4))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnType = ColumnType.Text,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex++,
                        Section = 1,
                        Width = 68
                    }
                );

                //L5
                gridMetadata.Columns.Add(new ColumnMetadata(new ControlMetadata(vm.L5))
                    {
                        AutoSize = AutoSize.NotSet,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = columnIndex,
                        Section = 1,
                        Width = 68
                    }
                );

                // The L5 column uses columnIndex with no post-increment and sets no ColumnType,
                // which makes it the last column, at index 8. Every column is frozen and has a
                // fixed width: 100 for Location and 68 for the rest.
                return gridMetadata;
            }
        }

        /// <summary>
        /// This is the only control in the class built from the typed ClassMetadata, so it takes
        /// over that property's metadata before the label, tooltip and section 10 are applied on
        /// top.
        /// </summary>
        public ControlMetadata SiteUniformity
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.SiteUniformity)
                {
                    Label = "Uniformity",
                    ToolTip = new TextToolTip("Uniformity"),
                    Section = 10
                };
                return controlMetadata;
            }
        }
    }
}
