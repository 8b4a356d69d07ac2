/*
 * Describes the import-ground-call view: a title and status messages set in the constructor, plus
 * Cancel and Import buttons and two grids. One grid lists files with a checkbox for each, and the
 * other lists projects. Each property builds a fresh metadata object each time it is read.
 */
using SYDAFEN.BaseStation.UI.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    public class ImportGroundCallViewMetadata : ClassViewMetadata<GroundCallImportsMetadata>
    {
        #region Constructors

        /// <summary>
        /// Protected, so only subclasses such as ImportGroundCallDlgMetadata can create it.
        /// </summary>
        protected ImportGroundCallViewMetadata()
        {
            Label   = "Importing Ground Call Sites";
            // Copies Label, so Label must be set first; reordering these lines would leave Tag and
            // the tooltip using whatever Label held before.
            Tag     = Label;

            ToolTip = new TextToolTip(Label);
            SaveMsg = "Importing Ground Call Sites...";
            ErrorMsg = "Unable to save Ground Call Site.";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each get builds a new ButtonMetadata, so changes made to a returned object are lost on
        /// the next read.
        /// </summary>
        public ButtonMetadata BtnCancel
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Name = "Cancel"
                };
            }
        }


        /// <summary>
        /// Like BtnCancel, this builds a new object on each read and cannot be undone; it alone
        /// carries a tooltip.
        /// </summary>
        public ButtonMetadata BtnImport
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Name = "Import",
                    ToolTip = new TextToolTip("Importing ground call sites.")
                };
            }
        }

        /// <summary>
        /// The `Columns = { ... }` form calls Add on the collection GridMetadata already holds, so
        /// that collection must exist when the object is created. Both grids turn off new and
        /// deleted rows.
        /// </summary>
        public GridMetadata GroundCallImportsGrid
        {
            get
            {
                return new GridMetadata
                {
                    Label = "Ground Call Imports",
                    Name = "Ground Call Imports",
                    TurboMode = false,
                    AllowNewRows = false,
                    AllowDeleteRows = false,
                    Columns =
                    {
                        new ColumnMetadata(ClassMetadata.Value)
                        {
                            // The file-name column is read-only and takes up most of the grid's
                            // width; the two columns together are 310 + 75 = 385 wide.
                            ColumnVisibility = ColumnVisibility.Normal,
                            ReadOnly = true,
                            ToolTip = new TextToolTip("The name of the file in the import directory."),
                            Width = 310
                        },
                        new ColumnMetadata(ClassMetadata.Selected)
                        {
                            ColumnType = ColumnType.CheckBox,
                            ColumnVisibility = ColumnVisibility.Normal,
                            ToolTip = new TextToolTip("Select to import a file."),
                            Width = 75
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Has a single column; unlike the file-name column it is not marked read-only.
        /// </summary>
        public GridMetadata GroundCallProjectGrid
        {
            get
            {
                return new GridMetadata
                {
                    Label = "Ground Call Projects",
                    Name = "Ground Call Project",
                    TurboMode = false,
                    AllowNewRows = false,
                    AllowDeleteRows = false,
                    Columns =
                    {
                        new ColumnMetadata(ClassMetadata.ProjectName)
                        {
                            // Label overrides the column's heading with "Project".
                            ColumnVisibility = ColumnVisibility.Normal,
                            Label = "Project",
                            ToolTip = new TextToolTip("The name of the project the site will be created in."),
                            Width = 150
                        }
                    }
                };
            }
        }


        #endregion
    }
}
