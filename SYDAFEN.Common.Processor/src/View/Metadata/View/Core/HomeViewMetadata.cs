/*
 * Describes the controls of the home view: a label, button metadata and menu item metadata, each
 * worked out from the current `_DataGlobal.SitePurpose`. Every property getter builds a new
 * `ButtonMetadata` or `ControlMetadata` on each read, so a caller that reads a property again
 * after the site purpose changes gets enabled and visible flags for the new purpose. Buttons stand
 * for groups of forms and usually turn on when any form in their group is present. The menu items
 * inside each group are shown or hidden one by one by the matching capability check. Ground-call
 * site purposes get their own button and menu items, and most other buttons are hidden for them.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Core
{
    /// <summary>
    /// HomeView Metadata
    /// </summary>
    public class HomeViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Sets the view's own caption. `Label` is assigned first so that `Tag` and the plain text
        /// tooltip both copy the finished "Home" text.
        /// </summary>
        public HomeViewMetadata()
        {
            this.Label = "Home";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
        }

        #region Button

        /// <summary>
        /// Button for access notes. It is enabled when the site purpose reports access notes, and
        /// its tooltip pairs a click hint with the text shown while the notes load.
        /// </summary>
        public ButtonMetadata BtnAccessNotes
        {
            get
            {
                var btnAccessNotes = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasAccessNotes(),
                    Multiline = true,
                    Label = "Access Notes\r\n(.)",
                    ToolTip = new ActionToolTip("Click to edit access notes.", "Loading access notes...")
                };
                // Visibility is set after the initializer and needs both a site purpose value and
                // a non-ground-call purpose, so the button is hidden when no purpose is set at
                // all.
                btnAccessNotes.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnAccessNotes;
            }
        }

        /// <summary>
        /// Ecology group button. Its tooltip is plain text that points to a menu, because the
        /// button itself opens no single form.
        /// </summary>
        public ButtonMetadata BtnEcology
        {
            get
            {
                var btnEcology = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasEcology(),
                    Label = "Ecology\r\n3",
                    Multiline = true,
                    ToolTip = new TextToolTip("Select an item from the menu.")
                };
                // Same rule as the other grouped buttons: hidden when `SitePurpose` has no value
                // or is a ground call.
                btnEcology.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnEcology;
            }
        }

        /// <summary>
        /// The only button whose `Enabled` and `IsVisible` both follow `IsGroundCall()`. It
        /// therefore appears and works in the ground-call case, where most non-ground-call buttons
        /// are hidden by their `!IsGroundCall()` test.
        /// </summary>
        public ButtonMetadata BtnGroundCallNvaf
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.IsGroundCall(),
                    Multiline = true,
                    Label = "Ground Call\r\n1",
                    ToolTip = new ActionToolTip("Click to edit a Ground Call.", "Select an item from the menu."),
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Header forms button, enabled by `HasHeaderItems()`. It sets no `IsVisible`, so its
        /// visibility is whatever `ButtonMetadata` gives by default, for ground calls too.
        /// </summary>
        public ButtonMetadata BtnHeader
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasHeaderItems(),
                    Label = "Header Forms\r\n7",
                    Multiline = true,
                    ToolTip = new TextToolTip("Select an item from the menu.")
                };
            }
        }

        /// <summary>
        /// `Enabled` is the constant false here, so this button does not depend on any site purpose
        /// check for being enabled. Only its visibility follows the ground-call test.
        /// </summary>
        public ButtonMetadata BtnNvafData
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = false,
                    Label = "NVAF Data\r\n1",
                    Multiline = true,
                    ToolTip = new TextToolTip("Click to edit NVAF data."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }


        /// <summary>
        /// Although the property is named for site trees, it builds the sample tree summary button,
        /// enabled by `HasSiteTrees()`. Its three-line label splits at each CR-LF pair.
        /// </summary>
        public ButtonMetadata BtnSiteTree
        {
            get
            {
                var btnSampleTree = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasSiteTrees(),
                    Label = "Sample Tree\r\nSummary\r\n5",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to edit sample tree data.", "Loading sample tree data...")
                };
                // Hidden with no site purpose value or for a ground call, like the other buttons
                // that check `HasValue`.
                btnSampleTree.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnSampleTree;
            }
        }

        /// <summary>
        /// `Enabled` passes `PspSitePurpose` into `HasSmallTreesOrStumps`, so a second purpose
        /// value takes part in the decision. The label and both tooltip strings each test
        /// `HasStumpPlot()` on their own. For example, when a stump plot is present the button
        /// reads "Nested Plots" and shows "Loading small tree dot tally/stump plot data..." while
        /// loading; otherwise it reads "Small Tree Dot Tally".
        /// </summary>
        public ButtonMetadata BtnSmallTrees
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasSmallTreesOrStumps(_DataGlobal.PspSitePurpose),
                    Label = _DataGlobal.SitePurpose.HasStumpPlot() ? "Nested Plots\r\n6" : "Small Tree Dot Tally\r\n6",
                    Multiline = true,
                    ToolTip = new ActionToolTip(_DataGlobal.SitePurpose.HasStumpPlot() ? "Click to edit nested plots" : "Click to edit small tree dot tally plot.", _DataGlobal.SitePurpose.HasStumpPlot() ? "Loading small tree dot tally/stump plot data..." : "Loading small tree dot tally data..."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Same enabled test and label switch as `BtnSmallTrees`, but the tooltip is fixed to
        /// nested plot text whichever label is chosen. Neither button checks `HasValue`, so with no
        /// purpose its visibility rests only on what `IsGroundCall()` returns.
        /// </summary>
        public ButtonMetadata BtnNestedPlots
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasSmallTreesOrStumps(_DataGlobal.PspSitePurpose),
                    Label = _DataGlobal.SitePurpose.HasStumpPlot() ? "Nested Plots\r\n6" : "Small Tree Dot Tally\r\n6",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to edit Nested plots.", "Loading nested plot data..."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Succession group button, enabled by `HasSuccessionItems()`. Its tooltip gives a menu
        /// hint plus a loading text.
        /// </summary>
        public ButtonMetadata BtnSuccession
        {
            get
            {
                var btnSuccession = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasSuccessionItems(),
                    Label = "Succession\r\n3",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Select an item from the menu.", "Loading succession data...")
                };
                // Hidden unless a site purpose value exists and it is not a ground call.
                btnSuccession.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnSuccession;
            }
        }

        /// <summary>
        /// Enabled when any of three checks holds: site classification, site features or soils.
        /// These match the visibility tests of the site classification, site features and two soil
        /// menu items below. In the label, the doubled ampersand is how an ampersand is written,
        /// while tooltip texts elsewhere use a single one.
        /// </summary>
        public ButtonMetadata BtnSiteSoil
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Site && Soil\r\n2",
                    Multiline = true,
                    Enabled = _DataGlobal.SitePurpose.HasSiteClassification() || _DataGlobal.SitePurpose.HasSiteFeatures() || _DataGlobal.SitePurpose.HasSoils(),
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Enabled by `HasTreeShrubHerbMoss()`, the same test as `BtnTreeShrubHerbMoss`. This
        /// button checks only `!IsGroundCall()` for visibility, while that one also requires
        /// `HasValue`.
        /// </summary>
        public ButtonMetadata BtnVegCover
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Vegetation Cover\r\n8",
                    Multiline = true,
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    Enabled = _DataGlobal.SitePurpose.HasTreeShrubHerbMoss(),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Enabled if any of four transect checks holds, so one present form is enough. For
        /// example, a purpose with only surface substrates enables it, and inside the group only
        /// the surface substrates menu item becomes visible.
        /// </summary>
        public ButtonMetadata BtnTransectPlots
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasCoarseWoodyDebris() || _DataGlobal.SitePurpose.HasSurfaceSubstrates() || _DataGlobal.SitePurpose.HasRangeMicroPlots() || _DataGlobal.SitePurpose.HasRangeMeasurement(),
                    Label = "Transect Plots\r\n9",
                    Multiline = true,
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    IsVisible = !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }

        /// <summary>
        /// Tree details button, enabled by `HasTreeDetails()`. `IsVisible` is set to true with no
        /// condition, so unlike most buttons it stays visible for ground calls and when no purpose
        /// is set.
        /// </summary>
        public ButtonMetadata BtnTreeDetails
        {
            get
            {
                var btnTrees = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasTreeDetails(),
                    Label = "Tree Data\r\n4",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to load the tree details list.", "Loading tree details..."),
                    IsVisible = true
                };
                return btnTrees;
            }
        }

        /// <summary>
        /// Tree, shrub, herb and moss group button. It shares its enabled test with `BtnVegCover`
        /// and uses the stricter visibility rule below.
        /// </summary>
        public ButtonMetadata BtnTreeShrubHerbMoss
        {
            get
            {
                var btnTreeShrub = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Tree Shrub Herb Moss\r\n9",
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    Enabled = _DataGlobal.SitePurpose.HasTreeShrubHerbMoss()
                };
                // Requires a site purpose value as well as a non-ground-call purpose before the
                // button is shown.
                btnTreeShrub.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnTreeShrub;
            }
        }

        /// <summary>
        /// Validate button. It sets neither `Enabled` nor `IsVisible`, so both keep the
        /// `ButtonMetadata` defaults whatever the site purpose is.
        /// </summary>
        public ButtonMetadata BtnValidate
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Validate\r\nF1",
                    ToolTip = new ActionToolTip("Click to validate the site", "Validating...")
                };
            }
        }

        /// <summary>
        /// Comments viewer button with a three-line label. Like `BtnValidate` it does not depend on
        /// the site purpose at all, and its tooltip is split over two source lines only for layout.
        /// </summary>
        public ButtonMetadata BtnViewComments
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "View\r\nComments\r\n0",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to view all comments for the site.",
                        "Loading comments...")
                };
            }
        }

        /// <summary>
        /// Walkthrough button, enabled by `HasWalkthrough()`. That same check makes
        /// `MenuItemWalkthrough` visible.
        /// </summary>
        public ButtonMetadata BtnWalkthrough
        {
            get
            {
                var btnWalkthrough = new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasWalkthrough(),
                    Label = "Walkthrough\r\n1",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to edit walkthrough data.", "Loading walkthrough data...")
                };
                // Hidden without a site purpose value or for a ground call.
                btnWalkthrough.IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall();
                return btnWalkthrough;
            }
        }

        #endregion

        #region Menu

        /// <summary>
        /// Menu items set only `IsVisible`, `Label` and `ToolTip`; none of them sets an enabled
        /// flag. This one is shown when the purpose has a walkthrough, matching the enabled test of
        /// `BtnWalkthrough`.
        /// </summary>
        public ControlMetadata MenuItemWalkthrough
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasWalkthrough(),
                    Label = "&0 Walkthrough",
                    ToolTip = new ActionToolTip("Click to edit walkthrough data.", "Loading walkthrough data...")
                };
            }
        }

        /// <summary>
        /// Sets no `IsVisible`, so the all-comments item keeps the `ControlMetadata` default. Its
        /// `ActionToolTip` gets null for the hover text and only a loading message, a pattern every
        /// menu item below follows.
        /// </summary>
        public ControlMetadata MenuItemAllComments
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "&0 All Comments",
                    ToolTip = new ActionToolTip(null, "Loading all comments...")
                };
            }
        }

        /// <summary>
        /// Read-only view of all plots. It is set visible with no site purpose check.
        /// </summary>
        public ControlMetadata MenuItemAllPlots
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = true,
                    Label = "&5 All (Read Only)",
                    ToolTip = new ActionToolTip(null, "Loading All Plots...")
                };
            }
        }

        /// <summary>
        /// Coarse woody debris item in the transect group. It is shown by `HasCoarseWoodyDebris()`,
        /// one of the four checks that enable `BtnTransectPlots`.
        /// </summary>
        public ControlMetadata MenuItemCoarseWoodyDebrisTransect
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasCoarseWoodyDebris(),
                    Label = "&7 Woody Debris",
                    ToolTip = new ActionToolTip(null, "Loading coarse woody debris transect data...")
                };
            }
        }

        /// <summary>
        /// East plot item, shown by `HasEastPlot()`. The north, south, west and center items below
        /// each use their own check, so any mix of plot directions can be visible.
        /// </summary>
        public ControlMetadata MenuItemEastPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasEastPlot(),
                    Label = "&1 East",
                    ToolTip = new ActionToolTip(null, "Loading East Plot...")
                };
            }
        }

        /// <summary>
        /// Shown only for ground-call purposes, together with the ground call summary item. Their
        /// visibility follows the same `IsGroundCall()` test as `BtnGroundCallNvaf`.
        /// </summary>
        public ControlMetadata MenuItemGroundCall
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "&7 Ecology",
                    ToolTip = new ActionToolTip(null, "Loading ground call ecology...")
                };
            }
        }

        /// <summary>
        /// Ground call summary item, visible under the same ground-call condition as the ecology
        /// item above.
        /// </summary>
        public ControlMetadata MenuItemGroundCallSummary
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "&4 Summary",
                    ToolTip = new ActionToolTip(null, "Loading ground call summary...")
                };
            }
        }

        /// <summary>
        /// Herb and moss item, shown by `HasHerbMoss()`. That test is separate from the combined
        /// `HasTreeShrubHerbMoss()` used by the group buttons.
        /// </summary>
        public ControlMetadata MenuItemHerbMoss
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasHerbMoss(),
                    Label = "&4 Herb && Moss",
                    ToolTip = new ActionToolTip(null, "Loading herb and moss data...")
                };
            }
        }

        /// <summary>
        /// Center plot item, shown by `HasCenterTreePlot()`. The loading text names an IPC plot
        /// while the label says Center.
        /// </summary>
        public ControlMetadata MenuItemIpcPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasCenterTreePlot(),
                    Label = "&7 Center",
                    ToolTip = new ActionToolTip(null, "Loading IPC Plot...")
                };
            }
        }

        /// <summary>
        /// Navigation item, shown by `HasNavigation()`.
        /// </summary>
        public ControlMetadata MenuItemNavigation
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasNavigation(),
                    Label = "&4 Navigation",
                    ToolTip = new ActionToolTip(null, "Loading navigation data...")
                };
            }
        }




        /// <summary>
        /// North plot item, shown by `HasNorthPlot()`.
        /// </summary>
        public ControlMetadata MenuItemNorthPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasNorthPlot(),
                    Label = "&4 North",
                    ToolTip = new ActionToolTip(null, "Loading North Plot...")
                };
            }
        }

        /// <summary>
        /// Plot cluster item, shown by `HasPlotCluster()`. Its loading text is the same string as
        /// the navigation item's.
        /// </summary>
        public ControlMetadata MenuItemPlotCluster
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasPlotCluster(),
                    Label = "&1 Plot Cluster",
                    ToolTip = new ActionToolTip(null, "Loading navigation data...")
                };
            }
        }

        /// <summary>
        /// Microplot clipping item, shown by `HasRangeMeasurement()`, one of the checks that enable
        /// `BtnTransectPlots`.
        /// </summary>
        public ControlMetadata MenuItemRangeMeasurement
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasRangeMeasurement(),
                    Label = "&1 Microplot Clipping",
                    ToolTip = new ActionToolTip(null, "Loading range data ...")
                };
            }
        }

        /// <summary>
        /// Shrub plot item, shown by `HasShrubs()`.
        /// </summary>
        public ControlMetadata MenuItemShrubs
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasShrubs(),
                    Label = "&4 Shrub Plot",
                    ToolTip = new ActionToolTip(null, "Loading shrub plot data...")
                };
            }
        }

        /// <summary>
        /// Site classification item, one of the three checks that enable `BtnSiteSoil`.
        /// </summary>
        public ControlMetadata MenuItemSiteClassification
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSiteClassification(),
                    Label = "&7 Site Classification",
                    ToolTip = new ActionToolTip(null, "Loading site classification data...")
                };
            }
        }

        /// <summary>
        /// Site features item, shown by `HasSiteFeatures()`, also part of the `BtnSiteSoil` enabled
        /// test.
        /// </summary>
        public ControlMetadata MenuItemSiteFeatures
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSiteFeatures(),
                    Label = "&4 Site Features",
                    ToolTip = new ActionToolTip(null, "Loading site feature data...")
                };
            }
        }

        /// <summary>
        /// Small tree item. Like the small tree buttons it passes `PspSitePurpose`, but it calls
        /// `HasSmallTreePlot`, not `HasSmallTreesOrStumps`. A purpose with only a stump plot can
        /// therefore enable those buttons while this item stays hidden and the stump plot item
        /// shows.
        /// </summary>
        public ControlMetadata MenuItemSmallTreePlot
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "&7 Small Tree Dot Tally",
                    ToolTip = new ActionToolTip(null, "Loading small tree dot tally data..."),
                    IsVisible = _DataGlobal.SitePurpose.HasSmallTreePlot(_DataGlobal.PspSitePurpose)
                };
            }
        }

        /// <summary>
        /// Soil description item, shown by `HasSoils()`. The microplot samples item below uses the
        /// same check, so the two always appear together.
        /// </summary>
        public ControlMetadata MenuItemSoilFeatures
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSoils(),
                    Label = "&1 Soil Description",
                    ToolTip = new ActionToolTip(null, "Loading soil features data...")
                };
            }
        }

        /// <summary>
        /// Microplot samples item. Its visibility is tied to `HasSoils()` like the soil description
        /// item.
        /// </summary>
        public ControlMetadata MenuItemSoilSamples
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSoils(),
                    Label = "&0 Microplot Samples",
                    ToolTip = new ActionToolTip(null, "Loading soil samples data...")
                };
            }
        }

        /// <summary>
        /// South plot item, shown by `HasSouthPlot()`.
        /// </summary>
        public ControlMetadata MenuItemSouthPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSouthPlot(),
                    Label = "&0 South",
                    ToolTip = new ActionToolTip(null, "Loading South Plot...")
                };
            }
        }

        /// <summary>
        /// Stump plot item, shown by `HasStumpPlot()`, the same test that switches the small tree
        /// buttons' label to "Nested Plots".
        /// </summary>
        public ControlMetadata MenuItemStumpPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasStumpPlot(),
                    Label = "&1 Stump Plot",
                    ToolTip = new ActionToolTip(null, "Loading stump plot data...")
                };
            }
        }

        /// <summary>
        /// Succession item, shown by `HasSuccession()`. Its label and the two items below split
        /// succession into separate forms, each with its own check.
        /// </summary>
        public ControlMetadata MenuItemSuccession
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSuccession(),
                    Label = "&7 VRI Succession",
                    ToolTip = new ActionToolTip(null, "Loading Succession...")
                };
            }
        }

        /// <summary>
        /// Additional succession item, shown by `HasSuccessionAdditional()`.
        /// </summary>
        public ControlMetadata MenuItemSuccessionHistory
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSuccessionAdditional(),
                    Label = "&4 NFI Succession",
                    ToolTip = new ActionToolTip(null, "Loading Succession Additional...")
                };
            }
        }

        /// <summary>
        /// Natural disturbance item under additional succession, shown by its own check. It does
        /// not depend on `HasSuccessionAdditional()` here.
        /// </summary>
        public ControlMetadata MenuItemSuccessionHistoryNaturalDisturbance
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSuccessionAdditionalNaturalDisturbance(),
                    Label = "&1 Natural Disturbance",
                    ToolTip = new ActionToolTip(null, "Loading Succession Additional Natural Disturbance ...")
                };
            }
        }

        /// <summary>
        /// Surface substrates item in the transect group, shown by `HasSurfaceSubstrates()`.
        /// </summary>
        public ControlMetadata MenuItemSurfaceSubstrates
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasSurfaceSubstrates(),
                    Label = "&4 Surface Substrates",
                    ToolTip = new ActionToolTip(null, "Loading surface substrates ...")
                };
            }
        }

        /// <summary>
        /// Tree and shrub item, shown by `HasTreeShrubs()`. The label doubles the ampersand and the
        /// loading text uses a single one.
        /// </summary>
        public ControlMetadata MenuItemTreeShrub
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasTreeShrubs(),
                    Label = "&7 Tree && Shrub",
                    ToolTip = new ActionToolTip(null, "Loading tree & shrub data...")
                };
            }
        }

        /// <summary>
        /// Header item, shown by `HasHeader()`. `BtnHeader` is enabled by a different check,
        /// `HasHeaderItems()`.
        /// </summary>
        public ControlMetadata MenuItemVriHeader
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasHeader(),
                    Label = "&7 Header",
                    ToolTip = new ActionToolTip(null, "Loading the header...")
                };
            }
        }

        /// <summary>
        /// West plot item, shown by `HasWestPlot()`. It completes the directional plot items with
        /// north, south and east.
        /// </summary>
        public ControlMetadata MenuItemWestPlot
        {
            get
            {
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasWestPlot(),
                    Label = "&8 West",
                    ToolTip = new ActionToolTip(null, "Loading West Plot...")
                };
            }
        }

        #endregion
    }


}
