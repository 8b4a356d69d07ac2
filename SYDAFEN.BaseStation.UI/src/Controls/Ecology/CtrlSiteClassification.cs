/*
 * Shows and edits the ecological site classification for one site visit as a WinForms toggle
 * control. It covers the map-based BEC from the site record, the observed BEC and uniformity from
 * the ECO plot measurement's ecosystem description, and a grid of three ecosystem locations: plot
 * centre, site two and site three. OnLoad caches the site, prepares the grid, binds the
 * description and then wires the click, key and leave handlers. Any missing description or
 * location gets a placeholder, so the grid always gets its three rows. A placeholder plot
 * measurement is marked new only after the user actually edits it, either through the BEC dialog
 * or when focus leaves the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.ViewModel.Model.Ecology;

using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology;

public class CtrlSiteClassification : ToggleControl
{
    #region Fields

    private readonly System.ComponentModel.IContainer
        components = null;

    /// <summary>
    /// Assigned in OnLoad from the domain processor, so MapBasedBec cannot be read before OnLoad
    /// has run.
    /// </summary>
    private Common.Domain.Data.Site _site;
    private SiteEcosystemLocationsGrid _dgvSiteEcosystemLocations;
    private Common.UI.Textboxes.MetadataTextBox _tbObservedBec;
    private Common.UI.Labels.MetadataLabel _lblObservedBec;
    private Common.UI.Labels.MetadataLabel _lblUniformity;
    private Common.UI.Textboxes.MetadataTextBox _tbMapBasedBec;
    private Common.UI.Labels.MetadataLabel _lblMapBec;
    private Common.UI.Labels.MetadataLabel _lblEcosystemLocation;
    private Common.UI.Labels.MetadataLabel _lblEcosystemDescription;
    private Common.UI.Labels.MetadataLabel _lblLcc;
    private Common.UI.ComboBoxes.CodeComboBox _cbSiteUniformity;
    /// <summary>
    /// Holds the first ECO measurement lookup made by the PlotMeasurement getter.
    /// </summary>
    private PlotMeasurement _plotMeasurement;

    #endregion

    #region Constructors

    #region Constructors

    /// <summary>
    /// Builds the child controls at once, whereas the injected constructors leave that to the
    /// Initialize override.
    /// </summary>
    public CtrlSiteClassification()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The visit sequence passed here decides which visit's ECO measurement the PlotMeasurement
    /// getter looks up.
    /// </summary>
    public CtrlSiteClassification(IDomainProcessor domainProcessor,
        IDataGlobal dataGlobal,
        IGlobal global,
        IWaitCursor waitCursor,
        IToolTipChange toolTip,
        IValidator validator,
        ILookupCache lookupCache,
        IViewMetadataProvider viewMetadataProvider,
        IActiveView activeView,
        IUndo undo,
        IViewMappingProvider viewMappingProvider,
        SiteVisitSequence siteVisitSequence)
        : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
            activeView, undo, viewMappingProvider, siteVisitSequence)
    {
    }

    public CtrlSiteClassification(IDomainProcessor domainProcessor,
        IDataGlobal dataGlobal,
        IGlobal global,
        IWaitCursor waitCursor,
        IToolTipChange toolTip,
        IValidator validator,
        ILookupCache lookupCache,
        IViewMetadataProvider viewMetadataProvider,
        IActiveView activeView,
        IUndo undo,
        IViewMappingProvider viewMappingProvider,
        Guid? instanceId,
        string instanceType)
        : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
            activeView, undo, viewMappingProvider, instanceId, instanceType)
    {
    }

    #endregion

    #endregion

    #region Properties

    public override bool CanShowComments => true;

    public override string CommentsTitleText => "Site Classification Comments";

    /// <summary>
    /// Returns an empty list until BindSource has filled SiteEcoSystemLocationVms, and three ids
    /// after it has.
    /// </summary>
    public override IEnumerable<Guid> InstanceIds
    {
        get
        {
            var instanceIds = new List<Guid>();
            if (SiteEcoSystemLocationVms != null)
            {
                foreach (var siteEcoSystemLocationVm in SiteEcoSystemLocationVms)
                    instanceIds.Add(siteEcoSystemLocationVm.Id);
            }

            return instanceIds;
        }
    }

    /// <summary>
    /// Joins zone, subzone, variant and phase with spaces, putting "0" in place of a blank variant
    /// or phase; zone "IDF", subzone "dk", null variant and phase "a" give "BEC: IDF dk 0 a".
    /// </summary>
    public string MapBasedBec
    {
        get
        {
            var siteBgcVariant = string.IsNullOrEmpty(_site.BgcVariant) ? "0" : _site.BgcVariant;
            var siteBgcPhase = string.IsNullOrEmpty(_site.BgcPhase) ? "0" : _site.BgcPhase;
            return "BEC: " + _site.BgcZone + " " + _site.BgcSubzone + " " + siteBgcVariant + " " + siteBgcPhase;
        }
    }

    /// <summary>
    /// Uses the same format as MapBasedBec but reads the ecosystem description, and returns an
    /// empty string when there is no description.
    /// </summary>
    private string ObservedBec
    {
        get
        {
            if (PlotMeasurement.SiteEcosystemDescription != null)
            {
                var ecosystemVariant = string.IsNullOrEmpty(PlotMeasurement.SiteEcosystemDescription.BgcVariant)
                    ? "0"
                    : PlotMeasurement.SiteEcosystemDescription.BgcVariant;
                var ecosystemBgcPhase = string.IsNullOrEmpty(PlotMeasurement.SiteEcosystemDescription.BgcPhase)
                    ? "0"
                    : PlotMeasurement.SiteEcosystemDescription.BgcPhase;
                return "BEC: " + PlotMeasurement.SiteEcosystemDescription.BgcZone + " " +
                       PlotMeasurement.SiteEcosystemDescription.BgcSubzone + " " + ecosystemVariant + " " +
                       ecosystemBgcPhase;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Looks the measurement up once into _plotMeasurement and attaches a placeholder description
    /// when none exists, with tracking turned off so the attachment is not recorded as a user
    /// change. The value returned comes from a fresh _Global lookup, not from the cached field.
    /// </summary>
    private PlotMeasurement PlotMeasurement
    {
        get
        {
            var plotMeasurement =
                _plotMeasurement ??= _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence);

            if (plotMeasurement.SiteEcosystemDescription == null)
            {
                // really don't want this to bet changed - while Extension create all these things
                plotMeasurement.TrackingOff();

                plotMeasurement.SiteEcosystemDescription = new SiteEcosystemDescription { IsPlaceHolder = true };
                plotMeasurement.TrackingOff();
            }

            return _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence);
        }
    }

    /// <summary>
    /// Depends on the description being non-null, which the PlotMeasurement getter ensures by
    /// adding a placeholder.
    /// </summary>
    private IIdSelfTrackingCollection<SiteEcosystemLocation> SiteEcosystemLocations =>
        PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations;

    public IdSelfTrackingCollection<SiteEcoSystemLocationVm> SiteEcoSystemLocationVms { get; set; }

    public override string View => "Site Classification";

    #endregion

    #region Methods

    /// <summary>
    /// The dialog edits a shallow clone, so a cancelled or unchanged dialog leaves the real
    /// description alone. Only on OK with a dirty clone are the four BGC fields copied back and the
    /// text refreshed. A placeholder measurement is then marked IsNew so the edit can be saved.
    /// </summary>
    private void _tbObservedBec_Click(object sender, EventArgs e)
    {
        var originalSiteEcosystemDescription = PlotMeasurement.SiteEcosystemDescription.ShallowClone();
        var becDlg = (Form)Show<BecDlg>(
            Injector.IsParameter(originalSiteEcosystemDescription, "siteEcosystemDescription"));
        if (becDlg.DialogResult == DialogResult.OK && originalSiteEcosystemDescription.IsDirty)
        {
            PlotMeasurement.SiteEcosystemDescription.BgcZone = originalSiteEcosystemDescription.BgcZone;
            PlotMeasurement.SiteEcosystemDescription.BgcSubzone = originalSiteEcosystemDescription.BgcSubzone;
            PlotMeasurement.SiteEcosystemDescription.BgcVariant = originalSiteEcosystemDescription.BgcVariant;
            PlotMeasurement.SiteEcosystemDescription.BgcPhase = originalSiteEcosystemDescription.BgcPhase;
            _tbObservedBec.Text = ObservedBec;

            if (PlotMeasurement.IsPlaceHolder)
            {
                //add place holder
                PlotMeasurement.IsNew = true;
            }
        }
    }

    /// <summary>
    /// Lets the Enter key open the same BEC dialog as a click.
    /// </summary>
    private void _tbObservedBec_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Return) _tbObservedBec_Click(sender, e);
    }

    /// <summary>
    /// Binds the uniformity combo to the description and builds the grid rows in a fixed order: PC,
    /// then 2, then 3. Each row takes the first location whose SiteDescriptionLocation starts with
    /// that prefix; a missing one becomes a placeholder.
    /// </summary>
    private void BindSource()
    {
        if (PlotMeasurement.SiteEcosystemDescription == null)
            PlotMeasurement.SiteEcosystemDescription = new SiteEcosystemDescription();

        var siteEcosystemDescription = PlotMeasurement.SiteEcosystemDescription;
        var bindingSource = new BindingSource { DataSource = siteEcosystemDescription };
        _tbObservedBec.Text = ObservedBec;
        _cbSiteUniformity.Bind(bindingSource);

        var locations = new List<SiteEcoSystemLocationVm>();
        // The PC match needs at least two characters, so "PC1" matches but "P" does not.
        var pcLocation = SiteEcosystemLocations.FirstOrDefault(s =>
            s.SiteDescriptionLocation.Length > 1 && s.SiteDescriptionLocation.Substring(0, 2) == "PC");
        var pcVm = GetSelVmFromSel(pcLocation, "PC", siteEcosystemDescription.Id);
        locations.Add(pcVm);

        var siteTwoLocation = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation.Substring(0, 1) == "2");
        var siteTwoVm = GetSelVmFromSel(siteTwoLocation, "2", siteEcosystemDescription.Id);
        locations.Add(siteTwoVm);

        var siteThreeLocation =
            SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation.Substring(0, 1) == "3");
        var siteThreeVm = GetSelVmFromSel(siteThreeLocation, "3", siteEcosystemDescription.Id);
        locations.Add(siteThreeVm);

        #region Create Selected Vm's

        // Both the grid and InstanceIds read this collection, so it is replaced on every bind.
        SiteEcoSystemLocationVms = locations.ToIdSelfTrackingCollection();
        #endregion

        _dgvSiteEcosystemLocations.BindSource(SiteEcoSystemLocationVms);
        _dgvSiteEcosystemLocations.RowHeadersVisible = false;
    }

    /// <summary>
    /// A placeholder measurement becomes IsNew only if its description or its locations became
    /// dirty; a measurement the user never touched stays a placeholder.
    /// </summary>
    private void CtrlSiteClassification_Leave(object sender, EventArgs e)
    {
        if (PlotMeasurement.IsPlaceHolder)
            if (PlotMeasurement.SiteEcosystemDescription.IsDirty || SiteEcosystemLocations.IsDirty)
                PlotMeasurement.IsNew = true;
    }

    /// <summary>
    ///     Get selected VM from SEL
    /// </summary>
    private SiteEcoSystemLocationVm GetSelVmFromSel(SiteEcosystemLocation sel, string siteDescriptionLocation,
        Guid siteEcosystemDescriptionId)
    {
        // Starts with "Plot Centre" as the label and replaces it below when the location code
        // begins with '2' or '3'.
        var location = "Plot Centre";
        var isPlaceHolder = sel == null;
        // A missing location is created as a placeholder and added to the description's own
        // collection, so edits made in the grid land in the real data.
        if (isPlaceHolder)
        {
            sel = new SiteEcosystemLocation
            {
                SiteDescriptionLocation = siteDescriptionLocation,
                SiteEcosystemDescriptionId = siteEcosystemDescriptionId,
                IsPlaceHolder = true
            };
            // add place holder to collection
            PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations.Add(sel);
        }
        else if (sel.SiteDescriptionLocation == null)
        {
            // Fills a null code with the prefix that was searched for, so the First() calls below
            // have a character to read.
            sel.SiteDescriptionLocation = siteDescriptionLocation;
        }

        // For example, "2A" gives "Site Two", while "PC" keeps "Plot Centre".
        if (sel.SiteDescriptionLocation.First() == '2')
            location = "Site Two";

        if (sel.SiteDescriptionLocation.First() == '3')
            location = "Site Three";

        // When no classification has this id, L1 through L5 below become empty strings.
        var cover = _LookupCache.LandCoverClassifications.FirstOrDefault(c => c.Id == sel.LandCoverClassificationId);

        var vm = new SiteEcoSystemLocationVm
        {
            SiteEcosystemLocation = sel,
            Location = location,
            Id = sel.Id,
            LandCoverClassificationId = sel.LandCoverClassificationId,
            L1 = cover != null ? cover.LandBaseType : "",
            L2 = cover != null ? cover.LandCoverType : "",
            L3 = cover != null ? cover.LandscapePosition : "",
            L4 = cover != null ? cover.LandCoverComponent : "",
            L5 = cover != null ? cover.NonVegetatedCategory : "",
            SiteDescriptionLocation = sel.SiteDescriptionLocation,
            SMR = sel.SoilMoistureRegime,
            SNR = sel.SoilNutrientRegime,
            SiteSeriesPercentage = sel.SiteSeriesPercentage
        };

        // Placeholders keep their placeholder flag, while existing locations are explicitly marked
        // as not new.
        if (isPlaceHolder)
            vm.IsPlaceHolder = true;
        else
            vm.IsNew = false;

        return vm;
    }

    /// <summary>
    /// Creates the child controls before base initialization runs, so they exist when it does.
    /// </summary>
    protected override void Initialize()
    {
        InitializeComponent();
        base.Initialize();
    }

    /// <summary>
    /// The order matters: _site must be set before MapBasedBec is read, and the grid needs its
    /// lookups and measurement before BindSource binds rows to it. Handlers are attached last,
    /// after binding and comment setup.
    /// </summary>
    protected override void OnLoad(object sender, EventArgs e)
    {
        PreOnLoad();
        _site = _DomainProcessor.SiteWithSiteVisits;
        base.OnLoad(sender, e);

        _dgvSiteEcosystemLocations.OnLoad();
        _dgvSiteEcosystemLocations.LandCoverClassifications = _LookupCache.LandCoverClassifications.ToList();
        _dgvSiteEcosystemLocations.PlotMeasurement = PlotMeasurement;

        BindUntracked(PlotMeasurement, BindSource);
        _tbMapBasedBec.Text = MapBasedBec;
        SetupComments();
        PostOnLoad();

        _tbObservedBec.Click += _tbObservedBec_Click;
        _tbObservedBec.KeyUp += _tbObservedBec_KeyUp;
        Leave += CtrlSiteClassification_Leave;

        // There's a possibility that the uniformity is worded differently... if so
        // we can't keep the same value... so set back to blank
        var acceptableUniforimtyValues = _cbSiteUniformity.Codes.Select(a => a.Value);
        var text = _cbSiteUniformity.Text;
        // Compares the text by exact string against each code's Value, and blanks it to a single
        // space when nothing matches.
        if (!acceptableUniforimtyValues.Contains(text)) _cbSiteUniformity.Text = " ";
    }

    /// <summary>
    /// The cast throws if the base metadata is not SiteClassificationViewMetadata. Each field
    /// shares one metadata entry with its label.
    /// </summary>
    protected override void SetMetadata()
    {
        base.SetMetadata();

        var viewMetadata = (SiteClassificationViewMetadata)_Metadata;

        #region Set Field Metadata

        _cbSiteUniformity.SetMetadata(viewMetadata.SiteUniformity);
        _tbMapBasedBec.SetMetadata(viewMetadata.MapBasedBec);
        _tbObservedBec.SetMetadata(viewMetadata.ObservedBec);

        #endregion

        #region Set Label Metadata

        _lblUniformity.SetMetadata(viewMetadata.SiteUniformity);
        _lblObservedBec.SetMetadata(viewMetadata.ObservedBec);
        _lblMapBec.SetMetadata(viewMetadata.MapBasedBec);
        _lblEcosystemLocation.SetMetadata(viewMetadata.EcosystemLocation);
        _lblEcosystemDescription.SetMetadata(viewMetadata.EcosystemDescription);
        _lblLcc.SetMetadata(viewMetadata.Lcc);

        #endregion

        _dgvSiteEcosystemLocations.SetMetadata(viewMetadata.SiteEcosystemLocationsGrid);
    }

    /// <summary>
    /// Clears earlier sources first, so repeated loads keep a single entry pairing the current and
    /// previous visits' ECO measurements.
    /// </summary>
    private void SetupComments()
    {
        CommentSources.Clear();

        CommentSources.Add(new(
            _Metadata.Label, _Metadata.Label,
            _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence.Current),
            _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence.Previous), string.Empty, 0,
            SiteVisitSequence));
    }

    /// <summary>
    /// Disposes the designer container only when disposing is true and the container exists, then
    /// always defers to the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets out the grid, BEC boxes, uniformity combo and labels. BeginInit/EndInit bracket the
    /// grid's property setup, and layout stays suspended until every control has been added.
    /// </summary>
    private void InitializeComponent()
    {
        _dgvSiteEcosystemLocations = new SiteEcosystemLocationsGrid();
        _tbObservedBec = new Common.UI.Textboxes.MetadataTextBox();
        _lblObservedBec = new Common.UI.Labels.MetadataLabel();
        _lblUniformity = new Common.UI.Labels.MetadataLabel();
        _tbMapBasedBec = new Common.UI.Textboxes.MetadataTextBox();
        _lblMapBec = new Common.UI.Labels.MetadataLabel();
        _lblEcosystemLocation = new Common.UI.Labels.MetadataLabel();
        _lblEcosystemDescription = new Common.UI.Labels.MetadataLabel();
        _lblLcc = new Common.UI.Labels.MetadataLabel();
        _cbSiteUniformity = new Common.UI.ComboBoxes.CodeComboBox();
        ((System.ComponentModel.ISupportInitialize)_dgvSiteEcosystemLocations)
            .BeginInit();
        SuspendLayout();
        // 
        // _dgvSiteEcosystemLocations
        // 
        _dgvSiteEcosystemLocations.AllowUserToResizeColumns = false;
        _dgvSiteEcosystemLocations.AllowUserToResizeRows = false;
        _dgvSiteEcosystemLocations.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
        _dgvSiteEcosystemLocations.CodeContextMenuShowing = false;
        _dgvSiteEcosystemLocations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        _dgvSiteEcosystemLocations.CurrentSection = null;
        _dgvSiteEcosystemLocations.EditMode = DataGridViewEditMode.EditOnEnter;
        _dgvSiteEcosystemLocations.LandCoverClassifications = null;
        _dgvSiteEcosystemLocations.Location = new System.Drawing.Point(11, 157);
        _dgvSiteEcosystemLocations.Name = "_dgvSiteEcosystemLocations";
        _dgvSiteEcosystemLocations.PlotMeasurement = null;
        _dgvSiteEcosystemLocations.Size = new System.Drawing.Size(619, 212);
        _dgvSiteEcosystemLocations.TabIndex = 4;
        _dgvSiteEcosystemLocations.Undoing = false;
        // 
        // _tbObservedBec
        // 
        _tbObservedBec.AllowFocus = true;
        _tbObservedBec.Location = new System.Drawing.Point(361, 48);
        _tbObservedBec.Name = "_tbObservedBec";
        _tbObservedBec.Size = new System.Drawing.Size(130, 20);
        _tbObservedBec.TabIndex = 2;
        // 
        // _lblObservedBec
        // 
        _lblObservedBec.AutoSize = true;
        _lblObservedBec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _lblObservedBec.Location = new System.Drawing.Point(361, 29);
        _lblObservedBec.Name = "_lblObservedBec";
        _lblObservedBec.Size = new System.Drawing.Size(77, 13);
        _lblObservedBec.TabIndex = 6;
        _lblObservedBec.Text = "Observed BEC";
        // 
        // _lblUniformity
        // 
        _lblUniformity.AutoSize = true;
        _lblUniformity.Location = new System.Drawing.Point(537, 27);
        _lblUniformity.Name = "_lblUniformity";
        _lblUniformity.Size = new System.Drawing.Size(53, 13);
        _lblUniformity.TabIndex = 7;
        _lblUniformity.Text = "Uniformity";
        // 
        // _tbMapBasedBec
        // 
        _tbMapBasedBec.AllowFocus = true;
        _tbMapBasedBec.Location = new System.Drawing.Point(80, 47);
        _tbMapBasedBec.Name = "_tbMapBasedBec";
        _tbMapBasedBec.Size = new System.Drawing.Size(130, 20);
        _tbMapBasedBec.TabIndex = 0;
        // 
        // _lblMapBec
        // 
        _lblMapBec.AutoSize = true;
        _lblMapBec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _lblMapBec.Location = new System.Drawing.Point(77, 27);
        _lblMapBec.Name = "_lblMapBec";
        _lblMapBec.Size = new System.Drawing.Size(84, 13);
        _lblMapBec.TabIndex = 5;
        _lblMapBec.Text = "Map-based BEC";
        // 
        // _lblEcosystemLocation
        // 
        _lblEcosystemLocation.AutoSize = true;
        _lblEcosystemLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
            System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _lblEcosystemLocation.Location = new System.Drawing.Point(42, 102);
        _lblEcosystemLocation.Name = "_lblEcosystemLocation";
        _lblEcosystemLocation.Size = new System.Drawing.Size(102, 13);
        _lblEcosystemLocation.TabIndex = 8;
        _lblEcosystemLocation.Text = "Ecosystem Location";
        // 
        // _lblEcosystemDescription
        // 
        _lblEcosystemDescription.AutoSize = true;
        _lblEcosystemDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F,
            System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _lblEcosystemDescription.Location = new System.Drawing.Point(143, 127);
        _lblEcosystemDescription.Name = "_lblEcosystemDescription";
        _lblEcosystemDescription.Size = new System.Drawing.Size(87, 17);
        _lblEcosystemDescription.TabIndex = 9;
        _lblEcosystemDescription.Text = "Site Series";
        // 
        // _lblLcc
        // 
        _lblLcc.AutoSize = true;
        _lblLcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
            System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _lblLcc.Location = new System.Drawing.Point(312, 127);
        _lblLcc.Name = "_lblLcc";
        _lblLcc.Size = new System.Drawing.Size(192, 17);
        _lblLcc.TabIndex = 10;
        _lblLcc.Text = "Land Cover Component";
        // 
        // _cbSiteUniformity
        // 
        _cbSiteUniformity.AllowFocus = true;
        _cbSiteUniformity.Codes = null;
        _cbSiteUniformity.DropDownWidth = 225;
        _cbSiteUniformity.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _cbSiteUniformity.HotKeyMap = null;
        _cbSiteUniformity.IsBound = false;
        _cbSiteUniformity.ItemHeight = 15;
        _cbSiteUniformity.Location = new System.Drawing.Point(513, 46);
        _cbSiteUniformity.LookupCodes = null;
        _cbSiteUniformity.Name = "_cbSiteUniformity";
        _cbSiteUniformity.Size = new System.Drawing.Size(96, 23);
        _cbSiteUniformity.TabIndex = 3;
        _cbSiteUniformity.Tag = "_cbSurfaceShape";
        _cbSiteUniformity.UseCodeDescriptionForDisplay = false;
        // 
        // CtrlSiteClassification
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_cbSiteUniformity);
        Controls.Add(_lblLcc);
        Controls.Add(_lblEcosystemDescription);
        Controls.Add(_lblEcosystemLocation);
        Controls.Add(_lblMapBec);
        Controls.Add(_tbMapBasedBec);
        Controls.Add(_lblUniformity);
        Controls.Add(_lblObservedBec);
        Controls.Add(_tbObservedBec);
        Controls.Add(_dgvSiteEcosystemLocations);
        Name = "CtrlSiteClassification";
        Size = new System.Drawing.Size(640, 480);
        ((System.ComponentModel.ISupportInitialize)_dgvSiteEcosystemLocations)
            .EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
