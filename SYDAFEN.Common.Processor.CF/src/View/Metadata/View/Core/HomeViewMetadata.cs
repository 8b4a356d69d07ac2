using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Core
{
    /// <summary>
    /// Home-screen metadata: each getter builds a fresh ButtonMetadata or ControlMetadata from the
    /// current _DataGlobal.SitePurpose, so visibility, enabled state and labels follow the site
    /// purpose at the moment the property is read. Nothing is cached, so callers must re-read a
    /// property after the site purpose changes to see the new state.
    /// </summary>
    public class HomeViewMetadata : ViewMetadata
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="HomeViewMetadata"/> class.
        /// </summary>
        public HomeViewMetadata()
        {
            // Tag is set to the same text as Label, and the tooltip shows that same text, so all
            // three read "Home". If the label is renamed, check any code that looks up this view
            // by its Tag.
            Label = "Home";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }
        #endregion

        #region Controls
        #region Buttons
        /// <summary>
        /// Gets the button access notes.
        /// </summary>
        /// <value>The button access notes.</value>
        public ButtonMetadata BtnAccessNotes
        {
            get
            {
                // Visibility needs SitePurpose.HasValue as well as not being a ground call, so
                // with no site purpose set this button is hidden. The buttons that test only
                // IsGroundCall() == false can still show when no purpose is set.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.HasAccessNotes(),
                               Multiline = true,
                               Label = "Access Notes\r\n(.)",
                               ToolTip = new ActionToolTip("Click to edit access notes.", "Loading access notes..."),
                               IsVisible = _DataGlobal.SitePurpose.HasValue &&
                                   !_DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        /// <summary>
        /// Gets the button ecology.
        /// </summary>
        /// <value>The button ecology.</value>
        public ButtonMetadata BtnEcology
        {
            get
            {
                // Like BtnAccessNotes, this button is hidden when no site purpose is set or when
                // the site is a ground call. Enabled is decided separately by HasEcology().
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasEcology(),
                    Label = "Ecology\r\n3",
                    Multiline = true,
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall()
                };
            }
        }
        /// <summary>
        /// Gets the button ground call NVAF.
        /// </summary>
        /// <value>The button ground call NVAF.</value>
        public ButtonMetadata BtnGroundCallNvaf
        {
            get
            {
                // Enabled and IsVisible both come from IsGroundCall(), so this button is shown
                // only for ground-call sites and is then always enabled. It is the counterpart of
                // the buttons that hide themselves on ground calls.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.IsGroundCall(),
								Multiline = true,
                               Label = "Ground Call\r\n1",
                               ToolTip =
                                   new ActionToolTip("Click to edit a Ground Call.",
                                                     "Select an item from the menu."),
                               IsVisible = _DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        /// <summary>
        /// Gets the button header.
        /// </summary>
        /// <value>The button header.</value>
        public ButtonMetadata BtnHeader
        {
            get
            {
                // No IsVisible is set here, so visibility is left to the ButtonMetadata default
                // and does not depend on the site purpose; only Enabled follows HasHeaderItems().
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
        /// Gets the button NVAF data.
        /// </summary>
        /// <value>The button NVAF data.</value>
        public ButtonMetadata BtnNvafData
        {
            get
            {
                // Enabled is fixed at false, so this button can be seen on non-ground-call sites
                // but never clicked, whatever the site purpose.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = false,
                               Label = "NVAF Data\r\n1",
                               Multiline = true,
                               ToolTip = new TextToolTip("Click to edit NVAF data."),
                               IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                           };
            }
        }
        /// <summary>
        /// Gets the button site tree.
        /// </summary>
        /// <value>The button site tree.</value>
        public ButtonMetadata BtnSiteTree
        {
            get
            {
                // Visibility follows the same HasValue and non-ground-call rule as the other
                // site-summary buttons. Enabled is decided separately by HasSiteTrees().
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.HasSiteTrees(),
                               Label = "Sample Tree\r\nSummary\r\n5",
                               Multiline = true,
                               ToolTip = new ActionToolTip("Click to edit sample tree data.", "Loading sample tree data..."),
                               IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        /// <summary>
        /// Gets the button small trees.
        /// </summary>
        /// <value>The button small trees.</value>
        public ButtonMetadata BtnSmallTrees
        {
            get
            {
                // A new instance is returned on every read, so changes made to the returned object
                // are not kept; reading the property again rebuilds it from the site purpose. The
                // label and both tooltip texts each call HasStumpPlot separately, so all three
                // switch together between the nested-plot and small-tree wording.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.HasSmallTreesOrStumps(_DataGlobal.PspSitePurpose),
                               Label = _DataGlobal.SitePurpose.HasStumpPlot() ? "Nested Plots\r\n6" : "Small Tree Dot Tally\r\n6",
                               Multiline = true,
                               ToolTip = new ActionToolTip(_DataGlobal.SitePurpose.HasStumpPlot() ? "Click to edit nested plots" : "Click to edit small tree dot tally plot.", _DataGlobal.SitePurpose.HasStumpPlot() ? "Loading small tree dot tally/stump plot data..." : "Loading small tree dot tally data..."),
                               IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                           };
            }
        }
        /// <summary>
        /// Gets the button nested plots.
        /// </summary>
        /// <value>The button nested plots.</value>
        public ButtonMetadata BtnNestedPlots
        {
            get
            {
                // This getter shares its Enabled, Label and IsVisible rules with BtnSmallTrees, so
                // both buttons show the same caption and state. Only the tooltip differs, and it
                // always uses the nested-plot wording even when the label reads "Small Tree Dot
                // Tally". Keep the two getters in step when changing either one.
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasSmallTreesOrStumps(_DataGlobal.PspSitePurpose),
                    Label = _DataGlobal.SitePurpose.HasStumpPlot() ? "Nested Plots\r\n6" : "Small Tree Dot Tally\r\n6",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to edit Nested plots.", "Loading nested plot data..."),
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                };
            }
        }

        /// <summary>
        /// Gets the button succession.
        /// </summary>
        /// <value>The button succession.</value>
        public ButtonMetadata BtnSuccession
        {
            get
            {
                // Enabled uses HasSuccessionItems(), while the individual succession menu entries
                // use their own Has checks for visibility.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.HasSuccessionItems(),
                               Label = "Succession\r\n3",
                               Multiline = true,
                               ToolTip =
                                   new ActionToolTip("Select an item from the menu.", "Loading succession data..."),
                               IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        /// <summary>
        /// Gets the button site soil.
        /// </summary>
        /// <value>The button site soil.</value>
        public ButtonMetadata BtnSiteSoil
        {
            get
            {
                // The button is enabled when any one of its three menu entries (site
                // classification, site features, soils) would be visible. If a new entry is added
                // under this button, add its check here too or the button may stay disabled. The
                // doubled ampersand in the label shows a literal "&" instead of marking a
                // mnemonic.
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Site && Soil\r\n2",
                    Multiline = true,
                    Enabled = _DataGlobal.SitePurpose.HasSiteClassification() || _DataGlobal.SitePurpose.HasSiteFeatures() || _DataGlobal.SitePurpose.HasSoils(),
                    ToolTip = new TextToolTip("Select an item from the menu."),
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                };
            }
        }
        /// <summary>
        /// Gets the button veg cover.
        /// </summary>
        /// <value>The button veg cover.</value>
        public ButtonMetadata BtnVegCover
        {
            get
            {
                // Shares its Enabled check, HasTreeShrubHerbMoss(), with BtnTreeShrubHerbMoss.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Label = "Vegetation Cover\r\n8",
                               Multiline = true,
                               ToolTip = new TextToolTip("Select an item from the menu."),
                               Enabled = _DataGlobal.SitePurpose.HasTreeShrubHerbMoss(),
                               IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                           };
            }
        }
        /// <summary>
        /// Gets the button transect plots.
        /// </summary>
        /// <value>The button transect plots.</value>
        public ButtonMetadata BtnTransectPlots
        {
            get
            {
                // Enabled is the OR of the checks that drive the transect menu entries (coarse
                // woody debris, surface substrates, range measurement), plus the range micro-plot
                // check. The button is therefore clickable whenever at least one of its menu items
                // can appear.
                return new ButtonMetadata
                       {
                           CanUndo = false,
                           Enabled =
                               _DataGlobal.SitePurpose.HasCoarseWoodyDebris() ||
                               _DataGlobal.SitePurpose.HasSurfaceSubstrates() ||
                               _DataGlobal.SitePurpose.HasRangeMicroPlots() ||
                               _DataGlobal.SitePurpose.HasRangeMeasurement(),
                           Label = "Transect Plots\r\n9",
                           Multiline = true,
                           ToolTip = new TextToolTip("Select an item from the menu."),
                           IsVisible = _DataGlobal.SitePurpose.IsGroundCall() == false
                       };
            }
        }

        /// <summary>
        /// Gets the button tree details.
        /// </summary>
        public ButtonMetadata BtnTreeDetails
        {
            get
            {
                // IsVisible is always true, so this button shows even on ground-call sites. Only
                // Enabled follows the site purpose.
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Enabled = _DataGlobal.SitePurpose.HasTreeDetails(),
                    Label = "Tree Data\r\n4",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to load the tree details list.", "Loading tree details..."),
                    IsVisible = true
                };
            }
        }
        /// <summary>
        /// Gets the button tree shrub herb moss.
        /// </summary>
        /// <value>The button tree shrub herb moss.</value>
        public ButtonMetadata BtnTreeShrubHerbMoss
        {
            get
            {
                // This button shares its Label number "9" with BtnTransectPlots, and its Enabled
                // state comes from the same HasTreeShrubHerbMoss() check as BtnVegCover.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Multiline = true,
                               Label = "Tree Shrub Herb Moss\r\n9",
                               ToolTip = new TextToolTip("Select an item from the menu."),
                               Enabled = _DataGlobal.SitePurpose.HasTreeShrubHerbMoss(),
                               IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        /// <summary>
        /// Gets the button validate.
        /// </summary>
        /// <value>The button validate.</value>
        public ButtonMetadata BtnValidate
        {
            get
            {
                // CanUndo is false, and neither Enabled nor IsVisible is set, so both are left to
                // the ButtonMetadata defaults and the site purpose has no effect. The same applies
                // to BtnViewComments below.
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
        /// Gets the button view comments.
        /// </summary>
        /// <value>The button view comments.</value>
        public ButtonMetadata BtnViewComments
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "View\r\nComments\r\n0",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to view all comments for the site.", "Loading comments...")
                };
            }
        }
        /// <summary>
        /// Gets the button walkthrough.
        /// </summary>
        /// <value>The button walkthrough.</value>
        public ButtonMetadata BtnWalkthrough
        {
            get
            {
                // Enabled uses the same HasWalkthrough() check that decides whether
                // MenuItemWalkthrough is visible.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Enabled = _DataGlobal.SitePurpose.HasWalkthrough(),
                               Label = "Walkthrough\r\n1",
                               Multiline = true,
                               ToolTip = new ActionToolTip("Click to edit walkthrough data.", "Loading walkthrough data..."),
                               IsVisible = _DataGlobal.SitePurpose.HasValue && !_DataGlobal.SitePurpose.IsGroundCall()
                           };
            }
        }
        #endregion
        #region Menu Items
        /// <summary>
        /// Gets the menu item walkthrough.
        /// </summary>
        /// <value>The menu item walkthrough.</value>
        public ControlMetadata MenuItemWalkthrough
        {
            get
            {
                // A menu item has no Enabled rule; only IsVisible follows the site purpose.
                // Entries that don't apply to the site are hidden rather than greyed out.
                return new ControlMetadata
                           {
                               IsVisible = _DataGlobal.SitePurpose.HasWalkthrough(),
                               Label = "&0 Walkthrough",
                               ToolTip = new ActionToolTip("Click to edit walkthrough data.", "Loading walkthrough data...")
                           };
            }
        }
        /// <summary>
        /// Gets the menu item all comments.
        /// </summary>
        /// <value>The menu item all comments.</value>
        public ControlMetadata MenuItemAllComments
        {
            get
            {
                // IsVisible is not set, so this entry uses the ControlMetadata default for every
                // site. The null first argument to ActionToolTip leaves this menu item without a
                // hover text and gives it only a loading message.
                return new ControlMetadata
                {
                    Label = "&0 All Comments",
                    ToolTip = new ActionToolTip(null, "Loading all comments...")
                };
            }
        }
        /// <summary>
        /// Gets the menu item all plots.
        /// </summary>
        /// <value>The menu item all plots.</value>
        public ControlMetadata MenuItemAllPlots
        {
            get
            {
                // The "(Read Only)" label and IsVisible = true make this entry appear for every
                // site purpose, unlike the single-direction plot entries.
                return new ControlMetadata
                {
                    IsVisible = true,
                    Label = "&5 All (Read Only)",
                    ToolTip = new ActionToolTip(null, "Loading All Plots...")
                };
            }
        }
        /// <summary>
        /// Gets the menu item coarse woody debris transect.
        /// </summary>
        /// <value>The menu item coarse woody debris transect.</value>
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
        /// Gets the menu item east plot.
        /// </summary>
        /// <value>The menu item east plot.</value>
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
        /// Gets the menu item ground call ecology.
        /// </summary>
        /// <value>The menu item ground call ecology.</value>
        public ControlMetadata MenuItemGroundCall
        {
            get
            {
                // Shown only for ground-call sites, matching BtnGroundCallNvaf.
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "&7 Ecology",
                    ToolTip = new ActionToolTip(null, "Loading ground call ecology...")
                };
            }
        }
        /// <summary>
        /// Gets the menu item ground call summary.
        /// </summary>
        /// <value>The menu item ground call summary.</value>
        public ControlMetadata MenuItemGroundCallSummary
        {
            get
            {
                // Also shown only for ground-call sites.
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.IsGroundCall(),
                    Label = "&4 Summary",
                    ToolTip = new ActionToolTip(null, "Loading ground call summary...")
                };
            }
        }
        /// <summary>
        /// Gets the menu item herb moss.
        /// </summary>
        /// <value>The menu item herb moss.</value>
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
        /// Gets the menu item IPC plot.
        /// </summary>
        /// <value>The menu item IPC plot.</value>
        public ControlMetadata MenuItemIpcPlot
        {
            get
            {
                // The property is named IPC plot, but its visibility comes from
                // HasCenterTreePlot() and its label reads "Center".
                return new ControlMetadata
                {
                    IsVisible = _DataGlobal.SitePurpose.HasCenterTreePlot(),
                    Label = "&7 Center",
                    ToolTip = new ActionToolTip(null, "Loading IPC Plot...")
                };
            }
        }
        /// <summary>
        /// Gets the menu item navigation.
        /// </summary>
        /// <value>The menu item navigation.</value>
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
        /// Gets the menu item north plot.
        /// </summary>
        /// <value>The menu item north plot.</value>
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
        /// Gets the menu item plot cluster.
        /// </summary>
        /// <value>The menu item plot cluster.</value>
        public ControlMetadata MenuItemPlotCluster
        {
            get
            {
                // The loading text repeats the navigation entry's message, so both items show the
                // same wording while they load.
                return new ControlMetadata
                           {
                               IsVisible = _DataGlobal.SitePurpose.HasPlotCluster(),
                               Label = "&1 Plot Cluster",
                               ToolTip = new ActionToolTip(null, "Loading navigation data...")
                           };
            }
        }
        /// <summary>
        /// Gets the menu item range measurement.
        /// </summary>
        /// <value>The menu item range measurement.</value>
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
        /// Gets the menu item shrub plot.
        /// </summary>
        /// <value>The menu item shrub plot.</value>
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
        /// Gets the menu item site classification.
        /// </summary>
        /// <value>The menu item site classification.</value>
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
        /// Gets the menu item site features.
        /// </summary>
        /// <value>The menu item site features.</value>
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
        /// Gets the menu item small tree plot.
        /// </summary>
        /// <value>The menu item small tree plot.</value>
        public ControlMetadata MenuItemSmallTreePlot
        {
            get
            {
                // HasSmallTreePlot is given PspSitePurpose as well, the same extra argument that
                // HasSmallTreesOrStumps takes for the buttons that open this menu.
                return new ControlMetadata
                           {
                               Label = "&7 Small Tree Dot Tally",
                               ToolTip = new ActionToolTip(null, "Loading small tree dot tally data..."),
                               IsVisible = _DataGlobal.SitePurpose.HasSmallTreePlot(_DataGlobal.PspSitePurpose)
                           };
            }
        }

        /// <summary>
        /// Gets the menu item soil features.
        /// </summary>
        /// <value>The menu item soil features.</value>
        public ControlMetadata MenuItemSoilFeatures
        {
            get
            {
                // Both soil entries share the HasSoils() check, so they always appear or disappear
                // together.
                return new ControlMetadata
                           {
                               IsVisible = _DataGlobal.SitePurpose.HasSoils(),
                               Label = "&1 Soil Description",
                               ToolTip = new ActionToolTip(null, "Loading soil features data...")
                           };
            }
        }
        /// <summary>
        /// Gets the menu item soil samples.
        /// </summary>
        /// <value>The menu item soil samples.</value>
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
        /// Gets the menu item south plot.
        /// </summary>
        /// <value>The menu item south plot.</value>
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
        /// Gets the menu item stump plot.
        /// </summary>
        /// <value>The menu item stump plot.</value>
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
        /// Gets the menu item succession.
        /// </summary>
        /// <value>The menu item succession.</value>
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
        /// Gets the menu item succession history.
        /// </summary>
        /// <value>The menu item succession history.</value>
        public ControlMetadata MenuItemSuccessionHistory
        {
            get
            {
                // The property name says succession history, but visibility and the loading text
                // both come from the SuccessionAdditional check.
                return new ControlMetadata
                           {
                               IsVisible = _DataGlobal.SitePurpose.HasSuccessionAdditional(),
                               Label = "&4 NFI Succession",
                               ToolTip = new ActionToolTip(null, "Loading Succession Additional...")
                           };
            }
        }

        /// <summary>
        /// Gets the menu item succession history natural disturbance.
        /// </summary>
        /// <value>The menu item succession history natural disturbance.</value>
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
        /// Gets the menu item surface substrates.
        /// </summary>
        /// <value>The menu item surface substrates.</value>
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
        /// Gets the menu item tree shrub.
        /// </summary>
        /// <value>The menu item tree shrub.</value>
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
        /// Gets the menu item VRI header.
        /// </summary>
        /// <value>The menu item VRI header.</value>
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
        /// Gets the menu item west plot.
        /// </summary>
        /// <value>The menu item west plot.</value>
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
        #endregion
    }
}
