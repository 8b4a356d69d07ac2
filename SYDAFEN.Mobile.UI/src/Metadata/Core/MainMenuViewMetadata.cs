/*
 * Supplies the label, tooltip and flags for the main menu screen and for each of its buttons and
 * controls. Every property getter builds a new metadata object on each read, so changes made to a
 * returned object are not kept for the next read. GroundCall alone reads outside state, asking the
 * injected ground-call project repository whether any projects exist each time it is read.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Processor.Data;

namespace SYDAFEN.Mobile.UI.Metadata.Core
{
    public class MainMenuViewMetadata : ViewMetadata
    {
        #region Constructors

        public MainMenuViewMetadata()
        {
            // The screen tooltip repeats this label text.
            Label = "SYDAFEN Mobile";
            ToolTip = new TextToolTip(Label);
        }

        #endregion

        #region Properties

        public ButtonMetadata Configure
        {
            get
            {
                // ReadOnly is set on this button alone.
                var result = new ButtonMetadata
                {
                    Label = "2 Configure",
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Select a configuration option.")
                };
                return result;
            }
        }

        public ButtonMetadata CreateQaSample
        {
            get
            {
                // Its label starts with a bare 4, while DefaultConfiguration and GradeKeymap use
                // "&4".
                var result = new ButtonMetadata
                {
                    Label = "4 Create QA Sample",
                    ToolTip = new TextToolTip("Click to create a QA Sample.")
                };
                return result;
            }
        }

        public ButtonMetadata DamageAgentKeymap
        {
            get
            {
                // Shares the digit 1 with GroundCall, whose label has no ampersand.
                var result = new ButtonMetadata
                {
                    Label = "&1 Damage Agent",
                    ToolTip = new TextToolTip("Click to edit damage agent keymap.")
                };
                return result;
            }
        }

        public ButtonMetadata DamageQaList
        {
            get
            {
                // The QA list labels here and below carry no digit or ampersand.
                var result = new ButtonMetadata
                {
                    Label = "Damage QA List",
                    ToolTip = new TextToolTip("Click to edit a Damage QA list.")
                };
                return result;
            }
        }

        public ButtonMetadata DefaultConfiguration
        {
            get
            {
                // Same "&4" prefix as GradeKeymap.
                var result = new ButtonMetadata
                {
                    Label = "&4 Defaults",
                    ToolTip = new TextToolTip("Click to edit default settings.")
                };
                return result;
            }
        }

        public ButtonMetadata GradeKeymap
        {
            get
            {
                var result = new ButtonMetadata
                {
                    Label = "&4 Grade",
                    ToolTip = new TextToolTip("Click to edit grade keymap.")
                };
                return result;
            }
        }

        public ButtonMetadata GradeQaList
        {
            get
            {
                var result = new ButtonMetadata
                {
                    Label = "Grade QA List",
                    ToolTip = new TextToolTip("Click to edit a Grade QA list.")
                };
                return result;
            }
        }

        public ButtonMetadata GroundCall
        {
            get
            {
                // Enabled is worked out on each read from HasProjects, so the button is enabled
                // only if projects exist at that moment; Multiline is set on this button alone.
                var result = new ButtonMetadata
                {
                    Enabled = Injector.Resolve<IGroundCallProjectRepository>().HasProjects,
                    Label = "1 Create Ground Call",
                    Multiline = true,
                    ToolTip = new TextToolTip("Create ground call site from the project list.."),
                };
                return result;
            }
        }

        public ControlMetadata KeyMaps
        {
            get
            {
                // The one entry typed as ControlMetadata rather than ButtonMetadata.
                var result = new ControlMetadata
                {
                    Label = "&7 Keymaps",
                    ToolTip = new TextToolTip("Select a keymap to modify.")
                };
                return result;
            }
        }

        public ButtonMetadata LossKeymap
        {
            get
            {
                // The one tooltip built as an ActionToolTip, taking a second message string
                // alongside the hover text.
                var result = new ButtonMetadata
                {
                    Label = "&0 Loss Indicator",
                    ToolTip = new ActionToolTip("Click to edit loss keymap.", "Loading loss keymap..."),
                };
                return result;
            }
        }

        public ButtonMetadata LossQaList
        {
            get
            {
                var result = new ButtonMetadata
                {
                    Label = "Loss QA List",
                    ToolTip = new TextToolTip("Click to edit a Loss QA list.")
                };
                return result;
            }
        }

        public ButtonMetadata OpenSample
        {
            get
            {
                // Its bare 7 is shared with the "&7" of KeyMaps and TreeSpeciesKeymap.
                var result = new ButtonMetadata
                {
                    Label = "7 Open Sample",
                    ToolTip = new TextToolTip("Click to see the samples.")
                };
                return result;
            }
        }

        public ButtonMetadata TreeQaList
        {
            get
            {
                var result = new ButtonMetadata
                {
                    Label = "Tree QA List",
                    ToolTip = new TextToolTip("Click to edit a tree QA list.")
                };
                return result;
            }
        }

        public ButtonMetadata TreeSpeciesKeymap
        {
            get
            {
                // Same "&7" prefix as KeyMaps.
                var result = new ButtonMetadata
                {
                    Label = "&7 Tree Species",
                    ToolTip = new TextToolTip("Click to edit tree species keymap.")
                };
                return result;
            }
        }

        #endregion
    }
}
