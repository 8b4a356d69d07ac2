using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// Metadata for the view used to create a ground call site.
    /// </summary>
    public class CreateGroundCallViewMetadata : ClassViewMetadata<GroundCallProjectMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the CreateGroundCallViewMetadata class.
        /// </summary>
        protected CreateGroundCallViewMetadata()
        {
            // The title also serves as the tag and the tooltip.
            Label = "Create Ground Call Record";
            Tag = Label;
            ToolTip = new TextToolTip(Label);

            // Shown while the site is saving and on save failure.
            SaveMsg = "Saving Ground Call Site...";
            ErrorMsg = "Unable to save Ground Call Site.";
        }

        /// <summary>
        /// Gets the begin data entry button meta data.
        /// </summary>
        /// <value>The begin data entry button meta data.</value>
        public ButtonMetadata BtnBeginDataEntry
        {
            get
            {
                // Only Name is set, not Label; the three action buttons share the same tooltip
                // text.
                ButtonMetadata buttonMetadata = new ButtonMetadata
                                                    {
                                                        CanUndo = false, Name = "Begin Data Entry",
                                                        ToolTip = new TextToolTip("Creating a ground call project site.")
                                                    };
                return buttonMetadata;
            }
        }

        /// <summary>
        /// Gets the cancel button meta data.
        /// </summary>
        /// <value>The cancel button meta data.</value>
        public ButtonMetadata BtnCancel
        {
            get
            {
                // Cancel has no tooltip, unlike the other buttons on this view.
                ButtonMetadata buttonMetadata = new ButtonMetadata {CanUndo = false, Name = "Cancel"};
                return buttonMetadata;
            }
        }

        /// <summary>
        /// Gets the create another button meta data.
        /// </summary>
        /// <value>The create another button meta data.</value>
        public ButtonMetadata BtnCreateAnother
        {
            get
            {
                ButtonMetadata buttonMetadata = new ButtonMetadata
                                                    {
                                                        CanUndo = false, Name = "Create Another",
                                                        ToolTip = new TextToolTip("Creating a ground call project site.")
                                                    };
                return buttonMetadata;
            }
        }

        /// <summary>
        /// Gets the exit to home button meta data.
        /// </summary>
        /// <value>The exit to home button meta data.</value>
        public ButtonMetadata BtnExitToHome
        {
            get
            {
                ButtonMetadata buttonMetadata = new ButtonMetadata
                                                    {
                                                        CanUndo = false, Name = "Exit to Home",
                                                        ToolTip = new TextToolTip("Creating a ground call project site.")
                                                    };
                return buttonMetadata;
            }
        }

        /// <summary>
        /// Gets the ground call project grid meta data.
        /// </summary>
        /// <value>The ground call project grid meta data.</value>
        public GridMetadata GroundCallProjectGrid
        {
            get
            {
                // The grid is read-only, so rows can only be selected, not edited.
                GridMetadata gridMetadata = new GridMetadata {Label = "Ground Call Projects", Name = "Ground Call Project", ReadOnly = true};
                // Reads the project name column settings from the GroundCallProjectMetadata class
                // metadata. The column is frozen and 150 wide so it stays in view when the grid
                // scrolls.
                gridMetadata.Columns.Add(new ColumnMetadata(ClassMetadata.ProjectName)
                                             {
                                                 ColumnVisibility = ColumnVisibility.Frozen, Label = "Project",
                                                 ToolTip = new TextToolTip("The name of the project the site will be created in."), Width = 150,
                                             });
                return gridMetadata;
            }
        }

        /// <summary>
        /// Gets the site identifier meta data.
        /// </summary>
        /// <value>The site identifier meta data.</value>
        public ControlMetadata SiteIdentifier
        {
            get
            {
                // Both an alphanumeric character type and an integer numeric type are set, with at
                // most 7 characters. How the two combine is decided by the control that reads
                // them.
                ControlMetadata controlMetadata = new ControlMetadata
                                                      {
                                                          CharType = CharType.AlphaNumeric, NumericType = Numeric.Integer, MaxLen = 7,
                                                          Name = "Ground Call Number",
                                                          ToolTip = new TextToolTip("Enter the ground call number.")
                                                      };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Gets the XGV call type meta data.
        /// </summary>
        /// <value>The XGV call type meta data.</value>
        public RadioButtonMetadata SitePurposeXg
        {
            get
            {
                // The name "XGV" appears as written on the radio button; its tooltip is shown once
                // it is selected.
                RadioButtonMetadata radioMetadata = new RadioButtonMetadata
                                                        {Name = "XGV", ToolTip = new TextToolTip("Call Type XGV was selected.")};
                return radioMetadata;
            }
        }

        /// <summary>
        /// Gets the XGO call type meta data.
        /// </summary>
        /// <value>The XGO call type meta data.</value>
        public RadioButtonMetadata SitePurposeXgo
        {
            get
            {
                // Paired with SitePurposeXg as the second call type choice.
                RadioButtonMetadata radioMetadata = new RadioButtonMetadata
                                                        {Name = "XGO", ToolTip = new TextToolTip("Call Type XGO was selected.")};
                return radioMetadata;
            }
        }
    }
}
