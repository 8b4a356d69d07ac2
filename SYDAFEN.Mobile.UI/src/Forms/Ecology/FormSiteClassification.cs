/*
 * Shows and edits the ecological site classification for the ECO plot measurement of the current
 * site visit: the map-based and observed BEC codes, the site uniformity, and a grid of three
 * ecosystem locations (plot centre, site two, site three). OnLoad loads the site and lookup data.
 * BindSource then builds one view-model row per location and adds placeholder locations where none
 * exist, with change tracking off so this setup does not count as an edit. Observed BEC edits go
 * through a dialog working on a shallow clone. On close, a placeholder measurement that picked up
 * changes is marked new; saving and validation are handed to the global processor.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;


namespace SYDAFEN.Mobile.UI.Forms.Ecology {
	public partial class FormSiteClassification : ToggleForm {

		#region Fields
		private System.ComponentModel.IContainer components;
		private SYDAFEN.Common.Grid.Ecology.SiteEcosystemLocationsGrid _dgvSiteEcosystemLocations;
		private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbObservedBec;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblObservedBec;
		private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMapBasedBec;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMapBec;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblEcosystemLocation;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblEcosystemDescription;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLCC;
		private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblUniformity;
		private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbSiteUniformity;

		/// <summary>
		/// Cache for the ECO plot measurement, filled the first time the PlotMeasurement property
		/// is read.
		/// </summary>
		private PlotMeasurement _plotMeasurement;
		/// <summary>
		/// Site with its visits, assigned in OnLoad; MapBasedBec and the copy-map-BEC handler read
		/// its BEC fields, so they depend on OnLoad having run first.
		/// </summary>
		private Common.Domain.Data.Site _site;
		#endregion

		#region Constructor
		public FormSiteClassification()
			: base() {
			InitializeComponent();
		}

		// called by DI
		public FormSiteClassification(
			Common.Processor.Core.IDomainProcessor domainProcessor,
			Common.Domain.Core.IDataGlobal dataGlobal,
			Common.Processor.Data.IGlobal global,
			Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
			Common.UI.EventAggregator.ToolTip.IToolTipChange toolTip,
			Common.Processor.Validation.Core.IValidator validator,
			Common.Domain.LookUp.ILookupCache lookupCache,
			Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
			Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
			Common.UI.EventAggregator.UndoRedo.IUndo undo,
			Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
			Common.UI.View.ViewInfo viewInfo,
			Common.Domain.Data.ValidationResult validationResult,
			SiteVisitSequence? siteVisitSequence)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache,
				viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence) {

		}
		#endregion

		#region Properties
		public override bool CanShowComments
		{
			get
			{
				return true;
			}
		}

		public override string CommentsTitleText
		{
			get { return "Site Classification Comments";}
		}

		/// <summary>
		/// Ids of the grid rows; this is an empty list until BindSource has assigned
		/// SiteEcoSystemLocationVms.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<Guid> InstanceIds
		{
			get
			{
				var selectedIds = new List<Guid>();

				if (SiteEcoSystemLocationVms != null) {
					foreach (var siteEcoSystemLocationVm in SiteEcoSystemLocationVms) {
						selectedIds.Add(siteEcoSystemLocationVm.Id);
					}
				}
				return selectedIds;
			}
		}

		/// <summary>
		/// Dirtiness is taken from the global processor's state for the ECO measurement, not from
		/// the controls on this form.
		/// </summary>
		protected override bool IsDirty {
			get
			{
				var dirty = _Global.MustSavePlotMeasurement(
					PlotMeasurementType.ECO, null);
				return dirty;
			}
		}

		/// <summary>
		/// Missing variant or phase print as "0", so zone "AB", subzone "cd", variant null and
		/// phase "" give "BEC: AB cd 0 0".
		/// </summary>
		public string MapBasedBec
		{
			get
			{
				string zoneVariant = string.IsNullOrEmpty(_site.BgcVariant) ? "0" : _site.BgcVariant;
				string zonePhase = string.IsNullOrEmpty(_site.BgcPhase) ? "0" : _site.BgcPhase;

				return "BEC: " +
					   _site.BgcZone + " " +
					   _site.BgcSubzone + " " +
					   zoneVariant + " " +
					   zonePhase;
			}
		}

		/// <summary>
		/// Same format as MapBasedBec but built from the measurement's description; when there is
		/// no description the result is an empty string.
		/// </summary>
		private string ObservedBec
		{
			get {
				if (PlotMeasurement.SiteEcosystemDescription != null) {
					var zoneVariant = string.IsNullOrEmpty(PlotMeasurement.SiteEcosystemDescription.BgcVariant) ? "0" : PlotMeasurement.SiteEcosystemDescription.BgcVariant;
					var zonePhase = string.IsNullOrEmpty(PlotMeasurement.SiteEcosystemDescription.BgcPhase) ? "0" : PlotMeasurement.SiteEcosystemDescription.BgcPhase;

					return "BEC: " + PlotMeasurement.SiteEcosystemDescription.BgcZone + " " + PlotMeasurement.SiteEcosystemDescription.BgcSubzone + " " + zoneVariant + " " + zonePhase;
				}

				return string.Empty;
			}
		}

		// The current plot measurement
		private PlotMeasurement PlotMeasurement {
			get {
				// The measurement is fetched for this form's visit sequence on first use and then
				// kept in _plotMeasurement.
				var plotMeasurement = _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence));
				// If plot measurement cannot be created for some reason, create an empty one
				if (plotMeasurement.SiteEcosystemDescription == null) {
					// Tracking is off while the placeholder description is attached, so that
					// attaching it does not by itself mark the measurement dirty.
					plotMeasurement.TrackingOff();
					plotMeasurement.SiteEcosystemDescription = new SiteEcosystemDescription { IsPlaceHolder = true };
					plotMeasurement.TrackingOn();
				}

				return 
					_Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence);
			}
		}

		// The site ecosystem location identification collection
		public IdSelfTrackingCollection<SiteEcoSystemLocationVm> SiteEcoSystemLocationVms {
			get; set;
		}

		private IIdSelfTrackingCollection<SiteEcosystemLocation> SiteEcosystemLocations {
			// Live collection owned by the description; both BindSource and GetSelVmFromSel add
			// locations to it.
			get { return PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations; }
		}

		public override string View
		{
			get { return "Site Classification"; }
		}
		/// <summary>
		/// Copy of the land cover classification lookup, taken in OnLoad.
		/// </summary>
		public List<LandCoverClassification> lccs { get; set; }
		#endregion

		#region Private Methods
		private void BindSource() {
			// The binding source wraps the description itself, so the uniformity combo box reads
			// and writes the description directly.
			BindingSource _SiteEcosystemDescriptionBindingSource =
				new BindingSource { DataSource = PlotMeasurement.SiteEcosystemDescription };

			_tbObservedBec.Text = ObservedBec;

			_cbSiteUniformity.Bind(_SiteEcosystemDescriptionBindingSource);

			// create the collection if any one of them not exist
			var siteEcosystemLocationVms = new List<SiteEcoSystemLocationVm>();

			// PlotForestedDescription
			var sel = SiteEcosystemLocations.FirstOrDefault(s => (s.SiteDescriptionLocation != null && s.SiteDescriptionLocation.Length>1 && s.SiteDescriptionLocation.Substring(0, 2) == "PC"));
			// The length check keeps Substring(0, 2) in range; when no code starts with "PC", sel
			// is null and GetSelVmFromSel creates a placeholder. The order PC, 2, 3 sets the
			// grid's row order.
			var selVm = GetSelVmFromSel(sel, "PC", PlotMeasurement.SiteEcosystemDescription.Id);
			siteEcosystemLocationVms.Add(selVm);

			// SDC2
			sel = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation != null && s.SiteDescriptionLocation.Substring(0, 1) == "2");
			// Only the first location whose code starts with "2" is used; any further ones are not
			// shown.
			selVm = GetSelVmFromSel(sel, "2", PlotMeasurement.SiteEcosystemDescription.Id);
			siteEcosystemLocationVms.Add(selVm);

			// SDC3
			sel = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation != null && s.SiteDescriptionLocation.Substring(0, 1) == "3");
			selVm = GetSelVmFromSel(sel, "3", PlotMeasurement.SiteEcosystemDescription.Id);
			siteEcosystemLocationVms.Add(selVm);


			// Replaces the whole row collection on every call; InstanceIds and the grid both read
			// from this new collection.
			SiteEcoSystemLocationVms = siteEcosystemLocationVms.ToIdSelfTrackingCollection();
		

			_dgvSiteEcosystemLocations.BindSource(SiteEcoSystemLocationVms);
			_dgvSiteEcosystemLocations.RowHeadersVisible = false;
		}

		private void FormSiteClassification_Closing(object sender, EventArgs e) {
			// 1. at this point, the PlotMeasurement is still a PlaceHolder (not new ), which was originated from the "_Global.PlotMeasurement(PlotMeasurementType.ECO);" line.
			// 2. the form load function sets all of the properties of the PlotMeasurement and for collections, their items.
			// 3. that will turn PlotMeasurement.SiteEcosystemDescription.IsDirty = true (and any other changes) 
			// but does not turn PlotMeasurement.SiteEcosystemDescription.IsNew = true, so the changes are not written to the Database.
			// 4. the next lines checks all items to be dirty at the same time, and turns PlotMeasurement.SiteEcosystemDescription.IsNew = true to write to the DB
			if (PlotMeasurement.IsPlaceHolder) {
				// Either description edits or location edits are enough to promote the
				// placeholder; with neither, nothing is written.
				if (PlotMeasurement.SiteEcosystemDescription.IsDirty ||
					SiteEcosystemLocations.IsDirty) {
					PlotMeasurement.IsNew = true;
				}
			}
		}

		/// <summary>
		/// The site series the BEC codes name, when they name exactly one (the lookup's site series hold the
		/// series code only, so no moisture or nutrient regime comes with it); null otherwise.
		/// </summary>
		private SiteSeries GetSeriesFromCodes(string zone, string subzone, string variant, string phase) {
			// The lookup processor is resolved on each call. Blank codes are dropped and
			// duplicates merged, so {"01", "01", ""} leaves one code and yields a series, while
			// {"01", "05"} or an empty result yields null.
			var codes = Injector.Resolve<SYDAFEN.Common.Processor.Core.ILookupProcessor>().BgcSiteSeries(zone, subzone, variant, phase)
				.Where(code => !string.IsNullOrEmpty(code)).Distinct().ToList();
			return codes.Count == 1 ? new SiteSeries { Id = codes[0] } : null;
		}

		private SiteEcoSystemLocationVm GetSelVmFromSel(SiteEcosystemLocation sel, string siteDescriptionLocation, Guid siteEcosystemDescriptionId) {
			string siteType = "Plot Centre";

			// create the empty SEL and locate it
			if (sel == null) {
				// The new placeholder is added to the description's own collection, so it travels
				// with the description from then on.
				sel = new SiteEcosystemLocation { SiteDescriptionLocation = siteDescriptionLocation, SiteEcosystemDescriptionId = siteEcosystemDescriptionId, IsPlaceHolder = true };
				PlotMeasurement.SiteEcosystemDescription.SiteEcosystemLocations.Add(sel);
			}
			else if (sel.SiteDescriptionLocation == null) {
				// An existing location without a code takes the expected one, so the label checks
				// below can read its first character.
				sel.SiteDescriptionLocation = siteDescriptionLocation;
			}

			// The label is chosen from the first character: "2" and "3" get their own labels, and
			// anything else, "PC" included, keeps "Plot Centre".
			if (sel.SiteDescriptionLocation.First() == '2') {
				siteType = "Site Two";
			}

			if (sel.SiteDescriptionLocation.First() == '3') {
				siteType = "Site Three";
			}
			// When the location has no classification id, or none matches, L1 to L5 become empty
			// strings.
			var currentLcc = _LookupCache.LandCoverClassifications.FirstOrDefault(c => c.Id == sel.LandCoverClassificationId);

			//set utility data
			var selVm = new SiteEcoSystemLocationVm {
				SiteEcosystemLocation = sel ,
				Location = siteType,
				Id = sel.Id,
				LandCoverClassificationId = sel.LandCoverClassificationId,
				L1 = currentLcc != null ? currentLcc.LandBaseType : "",
				L2 = currentLcc != null ? currentLcc.LandCoverType : "",
				L3 = currentLcc != null ? currentLcc.LandscapePosition : "",
				L4 = currentLcc != null ? currentLcc.LandCoverComponent : "",
				L5 = currentLcc != null ? currentLcc.NonVegetatedCategory : ""
			};
			selVm.SiteDescriptionLocation = sel.SiteDescriptionLocation;
			selVm.SMR = sel.SoilMoistureRegime;
			selVm.SNR = sel.SoilNutrientRegime;
			selVm.SiteSeriesPercentage = sel.SiteSeriesPercentage;

			// The automatic fill runs only for a location with nothing entered; any one of the
			// four fields being set leaves it untouched. Because sel.BecSiteSeries is written
			// here, a later bind sees it set and skips the fill.
			if (sel.SoilMoistureRegime == null && sel.SoilNutrientRegime == null && sel.LandCoverClassificationId == null && sel.BecSiteSeries == null)
			{
				var siteSeries = GetSeriesFromCodes(PlotMeasurement.SiteEcosystemDescription.BgcZone, PlotMeasurement.SiteEcosystemDescription.BgcSubzone, PlotMeasurement.SiteEcosystemDescription.BgcVariant, PlotMeasurement.SiteEcosystemDescription.BgcPhase);
				if (siteSeries != null)
				{
					selVm.SMR = siteSeries.Mr;
					selVm.SNR = siteSeries.Nr;
					selVm.SiteSeriesPercentage = 100;
					selVm.SiteSeriesId = siteSeries.Id;
					sel.BecSiteSeries = siteSeries.Id;
				}
			}

			// Placeholder locations keep the placeholder flag on their row; all other rows are
			// marked as not new.
			if (sel.IsPlaceHolder) {
				selVm.IsPlaceHolder = true;
			}
			else {
				selVm.IsNew = false;
			}

			return selVm;
		}

		#endregion

		#region Event Overrides
		/// <summary>
		/// Disposes the designer container, when present, before the base form releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void Initialize() {
			// The designer controls are created before base.Initialize runs.
			InitializeComponent();

			base.Initialize();
		}

		protected override bool OnEsc() {
			// Returns true whatever the base returns, after navigating to the home view or the
			// validation results.
			base.OnEsc();

			ViewManager.ShowHomeOrValidationResults();
			return true;
		}

		protected override void OnLoad(object sender, EventArgs e) {
			this.PreOnLoad();

			// _site must be set here, before the BEC text below is built from it.
			_site = _DomainProcessor.SiteWithSiteVisits;

			lccs = _LookupCache.LandCoverClassifications.ToList();

			// Fill in table containing lookup values.
			base.OnLoad(sender, e);

			// Tracking is off around BindSource so that placeholder locations and automatically
			// filled site series do not count as user edits.
			PlotMeasurement.TrackingOff();
			BindSource();
			PlotMeasurement.TrackingOn();

			// Done after since it contains a PlotMeasurement.Is..
			// property so the BindSource call will cause the
			// event to fire and update the text.
			// this only happens when the form is opened the second time

			_tbMapBasedBec.Text = MapBasedBec;

			// The grid gets its own copy of the classification list and the same measurement
			// instance that this form edits.
			_dgvSiteEcosystemLocations.LandCoverClassifications = _LookupCache.LandCoverClassifications.ToList();
			_dgvSiteEcosystemLocations.PlotMeasurement = PlotMeasurement;

			//////////////////////////Comments//////////////////////
			SetupComments();

			this.PostOnLoad();

			//when the sample is finished, we need to check to see if it should be placed in the database
			this.Closing += new System.ComponentModel.CancelEventHandler(FormSiteClassification_Closing);

			var allCodes =
				from a in _cbSiteUniformity.Codes
				select a.Value;

			var currentCode = _cbSiteUniformity.Text;

			// If the bound uniformity value is not one of the combo box's codes, a single space is
			// shown instead.
			if (!allCodes.Contains(currentCode))
			{
				_cbSiteUniformity.Text = " ";
			}
		}

		protected override bool OnSave() {
			// Saving and validation both pass null for the visit sequence.
			var saved = _Global.SavePlotMeasurement(PlotMeasurementType.ECO, null);
			return saved;
		}

		protected override bool OnValidate() {
			return _Global.ValidatePlotMeasurement(PlotMeasurementType.ECO, null);
		}

		protected override void SetMetadata() {
			base.SetMetadata();

			// The metadata properties.
			var viewMetadata = (Common.Processor.View.Metadata.View.Ecology.SiteClassificationViewMetadata)_Metadata;

			_dgvSiteEcosystemLocations.SetMetadata(viewMetadata.SiteEcosystemLocationsGrid);
			_cbSiteUniformity.SetMetadata(viewMetadata.SiteUniformity);

			_tbMapBasedBec.SetMetadata(viewMetadata.MapBasedBec);
			_tbObservedBec.SetMetadata(viewMetadata.ObservedBec);

			_lblUniformity.SetMetadata(viewMetadata.SiteUniformity);
			_lblObservedBec.SetMetadata(viewMetadata.ObservedBec);

			_lblUniformity.SetMetadata(viewMetadata.SiteUniformity);
			_lblMapBec.SetMetadata(viewMetadata.MapBasedBec);
			_lblEcosystemLocation.SetMetadata(viewMetadata.EcosystemLocation);
			_lblEcosystemDescription.SetMetadata(viewMetadata.EcosystemDescription);
			_lblLCC.SetMetadata(viewMetadata.Lcc);

		}

		private void SetupComments() {
			// Clears existing sources first, so calling this again does not duplicate entries.
			CommentSources.Clear();
			// The single comment source uses the metadata label as both titles and carries the
			// current and previous visits' ECO measurements.
			CommentSources.Add(new CommentSource(_Metadata.Label,
												  _Metadata.Label,
												  _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence.Current),
												  _Global.PlotMeasurement(PlotMeasurementType.ECO, SiteVisitSequence.Previous),
												  String.Empty,
												  0,
												  SiteVisitSequence));

		}
		#endregion

		#region Control Events

		private void _btnCopyMapBec_Click(object sender, EventArgs e) {
			// Copies all four map-based BEC codes from the site into the observed description,
			// including null ones.
			PlotMeasurement.SiteEcosystemDescription.BgcZone = _site.BgcZone;
			PlotMeasurement.SiteEcosystemDescription.BgcSubzone = _site.BgcSubzone;
			PlotMeasurement.SiteEcosystemDescription.BgcVariant = _site.BgcVariant;
			PlotMeasurement.SiteEcosystemDescription.BgcPhase = _site.BgcPhase;

			_tbObservedBec.Text = ObservedBec;

			// A placeholder measurement is promoted to new right away, because the copy is an edit
			// the user asked for.
			if (PlotMeasurement.IsPlaceHolder) {
				PlotMeasurement.IsNew = true;
			}
		}

		private void _tbObservedBec_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				// The dialog edits a shallow clone, so cancelling or making no change leaves the
				// real description untouched.
				var sde = PlotMeasurement.SiteEcosystemDescription.ShallowClone();

				var form = Show<BecDlg>(Injector.IsParameter(sde, "siteEcosystemDescription"));

				// If the site ecosystem description was altered.
				// Needs to be DialogResult.OK to save data.
				if (form.DialogResult == DialogResult.OK && sde.IsDirty) {
					// Only the four BEC codes are copied back; any other field changed on the
					// clone is discarded.
					PlotMeasurement.SiteEcosystemDescription.BgcZone = sde.BgcZone;
					PlotMeasurement.SiteEcosystemDescription.BgcSubzone = sde.BgcSubzone;
					PlotMeasurement.SiteEcosystemDescription.BgcVariant = sde.BgcVariant;
					PlotMeasurement.SiteEcosystemDescription.BgcPhase = sde.BgcPhase;

					_tbObservedBec.Text = ObservedBec;

					// As with the copy button, an accepted change promotes a placeholder
					// measurement so it will be written.
					if (PlotMeasurement.IsPlaceHolder) {
						PlotMeasurement.IsNew = true;
					}
				}
			}
		}
		#endregion

		#region Designer
		/// <summary>
		/// The grid does not let users add or delete rows, so it holds only the three rows from
		/// BindSource. The column mapping names must match SiteEcoSystemLocationVm property names
		/// for values to appear.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSiteClassification));
			this._tbObservedBec = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
			this._lblObservedBec = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._tbMapBasedBec = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
			this._lblMapBec = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._lblEcosystemLocation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._lblEcosystemDescription = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._lblLCC = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._dgvSiteEcosystemLocations = new SYDAFEN.Common.Grid.Ecology.SiteEcosystemLocationsGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
			this._lblUniformity = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			this._cbSiteUniformity = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
			((System.ComponentModel.ISupportInitialize)(this._dgvSiteEcosystemLocations)).BeginInit();
			this.SuspendLayout();
			// 
			// _tbObservedBec
			// 
			this._tbObservedBec.AllowFocus = true;
			this._tbObservedBec.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._tbObservedBec.Location = new System.Drawing.Point(298, 117);
			this._tbObservedBec.Name = "_tbObservedBec";
			this._tbObservedBec.Size = new System.Drawing.Size(180, 38);
			this._tbObservedBec.TabIndex = 2;
			this._tbObservedBec.KeyUp += new System.Windows.Forms.KeyEventHandler(this._tbObservedBec_KeyUp);
			// 
			// _lblObservedBec
			// 
			this._lblObservedBec.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Underline);
			this._lblObservedBec.Location = new System.Drawing.Point(298, 76);
			this._lblObservedBec.Name = "_lblObservedBec";
			this._lblObservedBec.Size = new System.Drawing.Size(170, 40);
			this._lblObservedBec.Text = "Observed BEC";
			// 
			// _tbMapBasedBec
			// 
			this._tbMapBasedBec.AllowFocus = true;
			this._tbMapBasedBec.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._tbMapBasedBec.Location = new System.Drawing.Point(19, 117);
			this._tbMapBasedBec.Name = "_tbMapBasedBec";
			this._tbMapBasedBec.Size = new System.Drawing.Size(180, 38);
			this._tbMapBasedBec.TabIndex = 0;
			// 
			// _lblMapBec
			// 
			this._lblMapBec.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Underline);
			this._lblMapBec.Location = new System.Drawing.Point(19, 76);
			this._lblMapBec.Name = "_lblMapBec";
			this._lblMapBec.Size = new System.Drawing.Size(200, 40);
			this._lblMapBec.Text = "Map-based BEC";
			// 
			// _lblEcosystemLocation
			// 
			this._lblEcosystemLocation.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Underline);
			this._lblEcosystemLocation.Location = new System.Drawing.Point(9, 177);
			this._lblEcosystemLocation.Name = "_lblEcosystemLocation";
			this._lblEcosystemLocation.Size = new System.Drawing.Size(200, 40);
			this._lblEcosystemLocation.Text = "Ecosystem Location";
			// 
			// _lblEcosystemDescription
			// 
			this._lblEcosystemDescription.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this._lblEcosystemDescription.Location = new System.Drawing.Point(118, 222);
			this._lblEcosystemDescription.Name = "_lblEcosystemDescription";
			this._lblEcosystemDescription.Size = new System.Drawing.Size(200, 40);
			this._lblEcosystemDescription.Text = "Site Series";
			// 
			// _lblLCC
			// 
			this._lblLCC.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this._lblLCC.Location = new System.Drawing.Point(335, 222);
			this._lblLCC.Name = "_lblLCC";
			this._lblLCC.Size = new System.Drawing.Size(258, 40);
			this._lblLCC.Text = "Land Cover Classification";
			// 
			// _dgvSiteEcosystemLocations
			// 
			this._dgvSiteEcosystemLocations.AllowF4 = false;
			this._dgvSiteEcosystemLocations.AllowFocus = true;
			this._dgvSiteEcosystemLocations.AllowUserToAddRows = false;
			this._dgvSiteEcosystemLocations.AllowUserToDeleteRows = false;
			this._dgvSiteEcosystemLocations.AutoGenerateColumns = false;
			this._dgvSiteEcosystemLocations.AutoSize = false;
			this._dgvSiteEcosystemLocations.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.NotSet;
			this._dgvSiteEcosystemLocations.BackColor = System.Drawing.Color.Black;
			this._dgvSiteEcosystemLocations.CannotAddRows = false;
			this._dgvSiteEcosystemLocations.CellPaintingHandled = false;
			this._dgvSiteEcosystemLocations.ColumnHeadersHeight = 0;
			this._dgvSiteEcosystemLocations.ContextMenuShowing = false;
			this._dgvSiteEcosystemLocations.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._dgvSiteEcosystemLocations.GotFocusThroughMouseClick = false;
			this._dgvSiteEcosystemLocations.Initialized = false;
			this._dgvSiteEcosystemLocations.InsertingRow = false;
			this._dgvSiteEcosystemLocations.Location = new System.Drawing.Point(0, 265);
			this._dgvSiteEcosystemLocations.MaxNumRowsInView = 0;
			this._dgvSiteEcosystemLocations.MaxScrollingPanelColumnIndex = 0;
			this._dgvSiteEcosystemLocations.Name = "_dgvSiteEcosystemLocations";
			this._dgvSiteEcosystemLocations.ReadOnly = false;
			this._dgvSiteEcosystemLocations.RowHeadersVisible = false;
			this._dgvSiteEcosystemLocations.RowHeight = 35;
			this._dgvSiteEcosystemLocations.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._dgvSiteEcosystemLocations.ShowToolTips = false;
			this._dgvSiteEcosystemLocations.Size = new System.Drawing.Size(640, 215);
			this._dgvSiteEcosystemLocations.TabIndex = 4;
			this._dgvSiteEcosystemLocations.TurboMode = false;
			this._dgvSiteEcosystemLocations.Undoing = false;
			this._dgvSiteEcosystemLocations.ViewRows = ((System.Collections.Generic.List<SYDAFEN.Mobile.Grid.Row.DataGridViewRow>)(resources.GetObject("_dgvSiteEcosystemLocations.ViewRows")));
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn8);
			this.dataGridTableStyle1.MappingName = "SiteEcoSystemLocationVm";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.HeaderText = "Location";
			this.dataGridTextBoxColumn1.MappingName = "Location";
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.HeaderText = "SMR";
			this.dataGridTextBoxColumn2.MappingName = "SMR";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 60;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.HeaderText = "SNR";
			this.dataGridTextBoxColumn3.MappingName = "SNR";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 60;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.HeaderText = "L1";
			this.dataGridTextBoxColumn4.MappingName = "L1";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 60;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.HeaderText = "L2";
			this.dataGridTextBoxColumn5.MappingName = "L2";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 60;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.HeaderText = "L3";
			this.dataGridTextBoxColumn6.MappingName = "L3";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 60;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.HeaderText = "L4";
			this.dataGridTextBoxColumn7.MappingName = "L4";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.Width = 60;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.HeaderText = "L5";
			this.dataGridTextBoxColumn8.MappingName = "L5";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.Width = 60;
			// 
			// _lblToolTip
			// 
			this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblToolTip.BackColor = System.Drawing.Color.Black;
			this._lblToolTip.ForeColor = System.Drawing.Color.White;
			this._lblToolTip.Location = new System.Drawing.Point(0, 0);
			this._lblToolTip.Name = "_lblToolTip";
			this._lblToolTip.Size = new System.Drawing.Size(640, 58);
			this._lblToolTip.Text = "This is the toolTip";
			this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblUniformity
			// 
			this._lblUniformity.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this._lblUniformity.Location = new System.Drawing.Point(496, 76);
			this._lblUniformity.Name = "_lblUniformity";
			this._lblUniformity.Size = new System.Drawing.Size(126, 40);
			this._lblUniformity.Text = "Uniformity";
			this._lblUniformity.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _cbSiteUniformity
			// 
			this._cbSiteUniformity.AllowFocus = true;
			this._cbSiteUniformity.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._cbSiteUniformity.IsBound = false;
			this._cbSiteUniformity.Location = new System.Drawing.Point(499, 117);
			this._cbSiteUniformity.Name = "_cbSiteUniformity";
			this._cbSiteUniformity.Size = new System.Drawing.Size(122, 31);
			this._cbSiteUniformity.TabIndex = 3;
			this._cbSiteUniformity.Tag = "_cbSurfaceShape";
			this._cbSiteUniformity.UseCodeDescriptionForDisplay = false;
			// 
			// FormSiteClassification
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this._cbSiteUniformity);
			this.Controls.Add(this._lblUniformity);
			this.Controls.Add(this._lblToolTip);
			this.Controls.Add(this._lblLCC);
			this.Controls.Add(this._lblEcosystemDescription);
			this.Controls.Add(this._lblEcosystemLocation);
			this.Controls.Add(this._lblMapBec);
			this.Controls.Add(this._tbMapBasedBec);
			this.Controls.Add(this._lblObservedBec);
			this.Controls.Add(this._tbObservedBec);
			this.Controls.Add(this._dgvSiteEcosystemLocations);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "FormSiteClassification";
			((System.ComponentModel.ISupportInitialize)(this._dgvSiteEcosystemLocations)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
