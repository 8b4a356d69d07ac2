/*
 * Edits a site visit's navigation record. That record holds GPS fixes for the access point, tie
 * point and actual plot centre, plus tie-point and reference-point tree measurements, offsets and
 * magnetic declination. Controls come from InitializeComponent, run by the parameterless
 * constructor or by Initialize. OnLoad then runs Init, which hooks events and binds text boxes to
 * a view model that the global object looks up afresh for the shown visit sequence. Each GPS
 * handler runs a dialog, writes the fix back, then clears or recalculates the Access Point to IPC
 * vector and refreshes whether that vector can be typed by hand. Saving and validation are
 * delegated to the global object, and command-menu actions are routed to the GPS handlers or to
 * other views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Properties;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
	/// <summary>
	/// Field-entry form for site navigation. Stored values live in the view model supplied by the
	/// global object; the form itself keeps only controls and layout decisions.
	/// </summary>
	public class FormSiteNavigation : CommandedToggleForm
	{

#region fields

		/// <summary>
		/// Used as the View name and as both the label and title of the comment source, so changing
		/// it changes all three.
		/// </summary>
		private const string _COMMENTS_LABEL = "Site Navigation";

		/// <summary>
		/// Checked for null in Dispose, since InitializeComponent does not create it.
		/// </summary>
		private IContainer components;
		private MetadataLabel lblHeader;
		/// <summary>
		/// Shows the intended IPC coordinates. It is bound in SetupBinding, but the designer
		/// disables it, so it can be read and not edited.
		/// </summary>
		private MetadataLabel _lblIpcGpsIntended;
		/// <summary>
		/// The three GPS buttons are not data-bound. Their text is the view model's formatted fix,
		/// and clicking one opens the GPS dialog for that point.
		/// </summary>
		private MetadataButton _btnIpcPostGps;
		private MetadataButton _btnAccessPointGps;
		private MetadataButton _btnTpGps;
		/// <summary>
		/// Moved up to the _lblDist2 row in the PSP layout, together with the two declination
		/// header labels.
		/// </summary>
		private MetadataLabel _lblpcCalculatedMagneticDecDate;
		private MetadataLabel label38;
		private MetadataTextBox _tbIpcGpsAzimuthOffset;
		private MetadataTextBox _tbTiePointFeatureToTiePointDistance;
		/// <summary>
		/// Filled from the CoordinateSource lookup in Init. A selection change writes the chosen
		/// value into the view model's IPC coordinate source.
		/// </summary>
		private MetadataComboBox _cbIpcGpsType;
		private MetadataLabel _lblGpsType;
		private MetadataLabel _lblDeclin;
		private MetadataLabel _lblCalcDeclin;
		/// <summary>
		/// Its Y position is the target row for the declination header labels in the PSP layout.
		/// </summary>
		private MetadataLabel _lblDist2;
		private MetadataLabel _lblIntendedIpcGpsCoord;
		private MetadataLabel _lblOffsetReferencePin;
		private MetadataTextBox _tbReferencePointFeatureToReferencePinAzimuth;
		private MetadataTextBox _tbReferencePointReferenceTreeDiameter;
		private MetadataLabel label28;
		private MetadataTextBox _tbReferencePointFeatureTreeSpecies;
		private MetadataLabel _lblRefPt;
		private MetadataTextBox _tbTiePointGpsDistanceOffset;
		/// <summary>
		/// Validating this box stamps the calculation date in the view model. The copy button
		/// beside it copies its text into _tbIpcMagneticDeclination.
		/// </summary>
		private MetadataTextBox _tbIpcCalculatedMagneticDeclination;
		private MetadataTextBox _tbIpcMagneticDeclination;
		private MetadataTextBox _tbReferencePointToIpcAzimuth;
		private MetadataTextBox _tbTiePointFeatureTreeSpecies;
		private MetadataLabel _lblTiePt;
		private MetadataTextBox _tbTiePointReferenceTreeDiameter;
		private MetadataLabel _lblSpp;
		private MetadataLabel _lblAzim;
		private MetadataLabel _lblAccessPoint;
		private MetadataLabel _lblDist;
		private MetadataLabel _lblDiam;
		private MetadataLabel _lblOffsetGpsLocation;
		private MetadataLabel _lblReferencePointToIpc;
		private MetadataTextBox _tbTiePointGpsAzimuthOffset;
		private MetadataTextBox _tbTiePointFeatureToTiePointAzimuth;
		private MetadataTextBox _tbReferencePointFeatureToReferencePinDistance;
		private MetadataLabel _lblIpc;
		private MetadataTextBox _tbReferencePointToIpcDistance;
		private MetadataTextBox _tbIpcGpsDistanceOffset;
		private MetadataLabel _lblpcCalculatedMagneticDeclinationDate;
		private MetadataLabel _lblActualIpcGpsCoord;
		private MetadataLabel _lblTiePointGps;
		/// <summary>
		/// Copies the four tie-point tree values into the matching reference-point boxes. OnLoad
		/// hides it for PSP, B and Q site purposes.
		/// </summary>
		private ImageButton _btnCopyTiePt;
		private ImageButton _btnCopyCalcDeclinToDeclin;
		private MetadataTextBox TbTiePointTreeSpecies;
		/// <summary>
		/// Hidden on every load and shown only for QA or remeasurement visits opened without an
		/// instance id.
		/// </summary>
		private MetadataLabel LblToggleStatus;
		private MetadataTextBox _tbIpcGpsProcessedFilename;
		private MetadataLabel metadataLabel1;
		/// <summary>
		/// These two Access Point to IPC boxes are made read-only or editable by
		/// SetGpsVectorReadOnly. The GPS handlers clear the view-model values behind them when a
		/// vector end loses its fix.
		/// </summary>
		private MetadataTextBox _tbAccessPointToIpcDistance;
		private MetadataTextBox _tbAccessPointToIpcAzimuth;
		private MetadataLabel _lblAccessPointToIPC;
		private MetadataLabel _lblAzimRefPt;
		private MetadataLabel _lblPspRpToIpcBar;

#endregion

#region constructors

		/// <summary>
		/// Builds the controls at once, without injected services.
		/// </summary>
		public FormSiteNavigation()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The dependency-injected constructor keeps the form hidden. Controls are built later in
		/// Initialize, not here.
		/// </summary>
		public FormSiteNavigation(IDomainProcessor domainProcessor,
		                          IDataGlobal dataGlobal,
		                          IGlobal global,
		                          IWaitCursor waitCursor,
		                          IToolTipChange toolTip,
		                          IValidator validator,
		                          ILookupCache lookupCache,
		                          IViewMetadataProvider viewMetadataProvider,
		                          IActiveView activeView,
		                          IUndo undo,
		                          ICommandControllerProvider commandControllerProvider,
		                          IViewMappingProvider viewMappingProvider,
		                          ViewInfo viewInfo,
		                          ValidationResult validationResult,
		                          SiteVisitSequence? siteVisitSequence) :
			base(domainProcessor,
			     dataGlobal,
			     global,
			     waitCursor,
			     toolTip,
			     validator,
			     lookupCache,
			     viewMetadataProvider,
			     activeView,
			     undo,
			     viewMappingProvider,
			     commandControllerProvider,
			     viewInfo,
			     validationResult,
			     siteVisitSequence) { this.Visible = false; }

#endregion

#region properties

		/// <summary>
		/// Lets the base form offer comments. The single comment source is built in SetupComments.
		/// </summary>
		public override bool CanShowComments { get { return true; } }

		public override string CommentsTitleText { get { return("Site Navigation Comments"); } }

		/// <summary>
		/// An id is returned only for the current visit. The previous visit is never exposed, and
		/// an empty array is returned when no view model is loaded.
		/// </summary>
		public override IEnumerable<Guid> InstanceIds
		{
			get
			{
				// Example: with the Previous sequence shown, an empty array is returned even when
				// a view model is loaded for that sequence.
				Guid[] ids = (this.SiteVisitSequence == SiteVisitSequence.Current &&
				              this.SiteNavigationVm != null)
					             ? new[] { this.SiteNavigationVm.Id }
					             : new Guid[0];
				return(ids);
			}
		}

		/// <summary>
		/// Dirty only when a view model exists and reports MustSave.
		/// </summary>
		protected override bool IsDirty
		{
			get
			{
				bool dirty = this.SiteNavigationVm != null && this.SiteNavigationVm.MustSave;
				return(dirty);
			}
		}

		/// <summary>
		/// PSP decides the tie-point-based vector rules and the compact declination layout.
		/// </summary>
		private bool IsPspSample { get { return(this._DataGlobal.SitePurpose.IsPsp()); } }

		/// <summary>
		/// Resolved on every access, so it follows SiteVisitSequence when the form switches between
		/// current and previous visits.
		/// </summary>
		private SiteNavigationVm SiteNavigationVm { get { return(this._Global.SiteNavigationVm(this.SiteVisitSequence)); } }

		/// <summary>
		/// Returns the same constant used for the comment label, so the view name and comment label
		/// cannot drift apart.
		/// </summary>
		public override string View { get { return(_COMMENTS_LABEL); } }

#endregion

#region event handlers

		/// <summary>
		/// Records the access-point fix through the GPS dialog. The two Access Point to IPC vector
		/// fields are cleared only when a complete fix (northing and easting) is removed, so
		/// editing a fix that stays complete keeps the typed vector.
		/// </summary>
		private void BtnAccessPointGps_Click(object sender, EventArgs e)
		{
			// Taken before the dialog runs, because the dialog's values overwrite these properties
			// just below.
			bool avectorWasPresent = this.SiteNavigationVm.SiteNavigationLocationUtmNorthing != null &&
			                         this.SiteNavigationVm.SiteNavigationLocationUtmEasting != null;
			// The dialog starts from the stored fix. n, e, z and u carry northing, easting,
			// elevation and UTM zone, matching the parameter names EditGps passes to the injector.
			DlgGps dlgGps = this.EditGps(enableGps : true,
			                             n : this.SiteNavigationVm.SiteNavigationLocationUtmNorthing,
			                             e : this.SiteNavigationVm.SiteNavigationLocationUtmEasting,
			                             z : this.SiteNavigationVm.SiteNavigationLocationElevation,
			                             u : this.SiteNavigationVm.SiteNavigationLocationUtmZone);
			this.SiteNavigationVm.SiteNavigationLocationUtmNorthing = dlgGps.DataNorthing;
			this.SiteNavigationVm.SiteNavigationLocationUtmEasting = dlgGps.DataEasting;
			this.SiteNavigationVm.SiteNavigationLocationElevation = dlgGps.DataElevation;
			this.SiteNavigationVm.SiteNavigationLocationUtmZone = dlgGps.DataUtm;
			// The text is read back from the view model's formatted GPS property after the
			// write-back, so the button shows what was stored rather than what was typed.
			this._btnAccessPointGps.Text = this.SiteNavigationVm.SiteNavigationLocationGps;
			// A chained assignment sets both distance and azimuth to null. A fix that was
			// incomplete before and is still incomplete leaves the vector untouched.
			if (avectorWasPresent &&
			    (this.SiteNavigationVm.SiteNavigationLocationUtmNorthing == null ||
			     this.SiteNavigationVm.SiteNavigationLocationUtmEasting == null))
			{
				// Example: stored northing 100 and easting 200, and the dialog returns a null
				// easting. avectorWasPresent is true and the easting is now null, so both vector
				// fields clear. A first fix on an empty point has avectorWasPresent false, so
				// nothing is cleared.
				this.SiteNavigationVm.AccessPointToIpcDistance =
					this.SiteNavigationVm.AccessPointToIpcAzimuth = null;
			}

			// Must run after the coordinates are written back, since read-only state is worked out
			// from the current view-model values.
			this.SetGpsVectorReadOnly();
		}

		private void BtnCopyCalcDeclinToDeclin_Click(object sender, EventArgs e)
		{
			if (IsOkayToCopy())
			{
				// Copies through the text boxes rather than the view model. The value reaches the
				// view model only through the binding on the target box, as with typed input.
				this._tbIpcMagneticDeclination.Text = this._tbIpcCalculatedMagneticDeclination.Text;
			}

			// Focus moves to the target box whether or not the copy was confirmed.
			this._tbIpcMagneticDeclination.Focus();
		}

		/// <summary>
		/// Copies species, diameter, azimuth and distance from the tie-point row to the
		/// reference-point row. The button is hidden on PSP, B and Q sites, so a click is possible
		/// only on other purposes.
		/// </summary>
		private void BtnCopyTiePt_Click(object sender, EventArgs e)
		{
			if (IsOkayToCopy())
			{
				this._tbReferencePointFeatureTreeSpecies.Text = this._tbTiePointFeatureTreeSpecies.Text;
				this._tbReferencePointReferenceTreeDiameter.Text = this._tbTiePointReferenceTreeDiameter.Text;
				this._tbReferencePointFeatureToReferencePinAzimuth.Text = this._tbTiePointFeatureToTiePointAzimuth.Text;
				this._tbReferencePointFeatureToReferencePinDistance.Text = this._tbTiePointFeatureToTiePointDistance.Text;
			}

			// Focus lands on the reference species box even when the copy is declined.
			this._tbReferencePointFeatureTreeSpecies.Focus();
		}

		/// <summary>
		/// Same flow as the access point, for the actual IPC position. For PSP sites the tie point
		/// to IPC vector is also recalculated from the new IPC fix.
		/// </summary>
		private void BtnIpcPostGps_Click(object sender, EventArgs e)
		{
			// Sampled before the dialog for the same reason as in the access-point handler: the
			// write-back below replaces these coordinates.
			bool avectorWasPresent = this.SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing != null &&
			                         this.SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting != null;
			DlgGps dlgGps = this.EditGps(enableGps : true,
			                             n :
			                             this.SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing,
			                             e :
			                             this.SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting,
			                             z : this.SiteNavigationVm.IntegratedPlotCenterLocationElevation,
			                             u : this.SiteNavigationVm.IntegratedPlotCenterLocationUtmZone);
			this.SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing = dlgGps.DataNorthing;
			this.SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting = dlgGps.DataEasting;
			this.SiteNavigationVm.IntegratedPlotCenterLocationElevation = dlgGps.DataElevation;
			this.SiteNavigationVm.IntegratedPlotCenterLocationUtmZone = dlgGps.DataUtm;
			this._btnIpcPostGps.Text = this.SiteNavigationVm.IntegratedPlotCenterLocationGps;
			if (avectorWasPresent &&
			    (this.SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing == null ||
			     this.SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting == null))
			{
				// The same Access Point to IPC fields are cleared as in the access-point handler.
				// The IPC is one end of that vector on every site purpose.
				this.SiteNavigationVm.AccessPointToIpcDistance =
					this.SiteNavigationVm.AccessPointToIpcAzimuth = null;
			}

			// Runs after the clearing step. This way a PSP recalculation sees the updated IPC
			// coordinates and is not overwritten by the reset.
			if (this.IsPspSample) { this.SiteNavigationVm.CalculateTiePointToIpc(); }

			// Refreshes read-only state on every site purpose, because the IPC fix feeds the check
			// both for PSP and for other sites.
			this.SetGpsVectorReadOnly();
		}

		/// <summary>
		/// For the tie point, both the vector reset and the recalculation happen only on PSP sites.
		/// On other sites, editing the tie point changes only its coordinates and button text, and
		/// read-only state is not refreshed.
		/// </summary>
		private void BtnTpGps_Click(object sender, EventArgs e)
		{
			// Sampled before the dialog, but read only on PSP sites below.
			bool avectorWasPresent = this.SiteNavigationVm.TiePointLocationUtmNorthing != null &&
			                         this.SiteNavigationVm.TiePointLocationUtmEasting != null;
			DlgGps dlgGps = this.EditGps(enableGps : true,
			                             n : this.SiteNavigationVm.TiePointLocationUtmNorthing,
			                             e : this.SiteNavigationVm.TiePointLocationUtmEasting,
			                             z : this.SiteNavigationVm.TiePointLocationElevation,
			                             u : this.SiteNavigationVm.TiePointLocationUtmZone);
			this.SiteNavigationVm.TiePointLocationUtmNorthing = dlgGps.DataNorthing;
			this.SiteNavigationVm.TiePointLocationUtmEasting = dlgGps.DataEasting;
			this.SiteNavigationVm.TiePointLocationElevation = dlgGps.DataElevation;
			this.SiteNavigationVm.TiePointLocationUtmZone = dlgGps.DataUtm;
			this._btnTpGps.Text = this.SiteNavigationVm.TiePointLocationGps;
			// On other sites the tie point is not an end of the Access Point to IPC vector, so its
			// fix has no bearing on that vector or on its read-only state.
			if (this.IsPspSample)
			{
				// Removing a complete tie-point fix clears the vector. Every other outcome,
				// including a first fix or an edited fix, triggers recalculation.
				if (avectorWasPresent && (this.SiteNavigationVm.TiePointLocationUtmNorthing == null ||
				                          this.SiteNavigationVm.TiePointLocationUtmEasting == null))
				{
					// Example: on a PSP site the tie point had northing and easting, and the
					// dialog returns a null easting. The fields clear and no recalculation runs.
					// SetGpsVectorReadOnly then finds the tie point incomplete and leaves both
					// boxes editable.
					this.SiteNavigationVm.AccessPointToIpcDistance =
						this.SiteNavigationVm.AccessPointToIpcAzimuth = null;
				}
				else { this.SiteNavigationVm.CalculateTiePointToIpc(); }

				this.SetGpsVectorReadOnly();
			}
		}

		/// <summary>
		/// Hooked only after Init sets the data source and initial text. Each later selection
		/// writes the selected value's string form into the view model.
		/// </summary>
		private void CbIpcGpsType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource =
				this._cbIpcGpsType.SelectedValue.ToString();
		}

		/// <summary>
		/// The dialog is resolved by named constructor parameters. The strings "enableGps", "utm",
		/// "northing", "easting" and "elevation" must match the DlgGps constructor parameter names.
		/// The ShowDialog result is not checked: callers always copy the dialog's Data values back,
		/// so whatever DlgGps holds after closing becomes the stored fix.
		/// </summary>
		private DlgGps EditGps(bool enableGps, float? n, float? e, int? z, int? u)
		{
			DlgGps dlgGps = Injector.Resolve<DlgGps>(Injector.IsParameter(enableGps, "enableGps"),
			                                         Injector.IsParameter(u, "utm"),
			                                         Injector.IsParameter(n, "northing"),
			                                         Injector.IsParameter(e, "easting"),
			                                         Injector.IsParameter(z, "elevation"));
			// ShowDialog blocks until the dialog closes, so callers read the Data values only
			// after the user has finished.
			dlgGps.ShowDialog();
			return(dlgGps);
		}

		/// <summary>
		/// Order matters here. The combo's data source and initial text are set before
		/// SelectedIndexChanged is hooked, so the initial selection does not write back into the
		/// view model.
		/// </summary>
		private void Init()
		{
			// The list comes from the lookup cache under the key CoordinateSource and becomes the
			// combo's data source.
			IEnumerable<string> coordinateSources = this._LookupCache.NullableValues("CoordinateSource");
			this._cbIpcGpsType.DataSource = coordinateSources;
			// Falls back to an empty string when there is no view model or no stored coordinate
			// source.
			this._cbIpcGpsType.Text = (this.SiteNavigationVm != null &&
			                           this.SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource != null)
				                          ? this.SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource
				                          : string.Empty;
			this._cbIpcGpsType.SelectedIndexChanged += this.CbIpcGpsType_SelectedIndexChanged;
			// Init is called only from OnLoad here. Running it a second time would attach each of
			// these handlers again, and every click would then run twice.
			this._btnCopyCalcDeclinToDeclin.Click += this.BtnCopyCalcDeclinToDeclin_Click;
			this._btnCopyTiePt.Click += this.BtnCopyTiePt_Click;
			this._btnIpcPostGps.Click += this.BtnIpcPostGps_Click;
			this._btnAccessPointGps.Click += this.BtnAccessPointGps_Click;
			this._btnTpGps.Click += this.BtnTpGps_Click;
			// The date is stamped on every validation of the calculated-declination box, not only
			// when its value changes.
			this._tbIpcCalculatedMagneticDeclination.Validated += this.OnCalculatedMagneticDeclinationValidated;
			// Images are set at run time, because the designer leaves both copy buttons without
			// one.
			this._btnCopyTiePt.Image = Resources.CopyTopToBottom;
			this._btnCopyCalcDeclinToDeclin.Image = Resources.CopyLeftToRight;
			// Binding comes last, after the combo already has its data source and text and after
			// all handlers are attached.
			this.SetupBinding();
		}

		/// <summary>
		/// Controls must exist before the base initialization runs.
		/// </summary>
		protected override void Initialize()
		{
			this.InitializeComponent();
			base.Initialize();
		}

		/// <summary>
		/// Returns the answer from the yes/no prompt. Both copy handlers change nothing when it is
		/// false.
		/// </summary>
		private static bool IsOkayToCopy() { return(Msg.YN("Are you sure you want to copy?")); }

		/// <summary>
		/// Uses local device time.
		/// </summary>
		private void OnCalculatedMagneticDeclinationValidated(object sender, EventArgs e)
		{
			this.SiteNavigationVm.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate =
				DateTime.Now;
		}

		/// <summary>
		/// Always reports the key as handled and returns to home or the validation results,
		/// whatever the base class did.
		/// </summary>
		protected override bool OnEsc()
		{
			base.OnEsc();
			this.ViewManager.ShowHomeOrValidationResults();
			return(true);
		}

		/// <summary>
		/// PreOnLoad and PostOnLoad bracket the whole load sequence. Init must run after
		/// base.OnLoad and before anything reads control text or the view model's derived GPS
		/// strings.
		/// </summary>
		protected override void OnLoad(object sender, EventArgs e)
		{
			this.PreOnLoad();
			base.OnLoad(sender, e);
			this.Init();
			// Starts focus on the access-point GPS button, which also has tab index 0.
			this._btnAccessPointGps.Focus();
			// Run after Init, so comments are set up only once the controls are populated. It
			// pulls both visits' view models itself, whichever one is shown.
			SetupComments();
			this._btnTpGps.MakeMultiLine();
			// Reset to hidden before the check below, so the label shows only when the condition
			// holds.
			this.LblToggleStatus.Visible = false;
			// The F10 toggle hint appears only when the form was opened without a specific
			// instance id and the current visit is QA or a remeasurement. The label names the
			// sequence the user would switch to, not the one being shown: "Previous" while viewing
			// Current.
			if (this._InstanceId == null &&
			    (this._Global.IsCurrentSiteVisitQualityAssurance || this._Global.IsCurrentSiteVisitRemeasurement))
			{
				this.LblToggleStatus.Text = "F10-Toggle : " +
				                            ((this.SiteVisitSequence != SiteVisitSequence.Current) ? "Current" : "Previous");
				this.LblToggleStatus.Visible = true;
			}

			// The copy tie-point-to-reference-point button is hidden for PSP, Baseline and
			// QualityAssurance site purposes.
			this._btnCopyTiePt.Visible = !this.IsPspSample && (this._DataGlobal.SitePurpose !=
			                                                   SitePurpose.B &&
			                                                   this._DataGlobal.SitePurpose !=
			                                                   SitePurpose.Q);
			// PSP layout: the declination labels are moved up to the "Dist." header row, and their
			// values to the Access Point to IPC value row, filling space in the lower block. The
			// copy button sits 3 pixels above the value row.
			if (this.IsPspSample)
			{
				// At designer positions, the labels at Y 259 and 260 move to _lblDist2's Y 224.
				// The values at 293 and 296 move to the distance box's Y 253. The copy button
				// moves from 286 to 250. X stays unchanged in each case.
				Control[] calculatedDeclination =
				{
					                                this._lblpcCalculatedMagneticDecDate, this._lblCalcDeclin,
					                                this._lblDeclin
				                                };
				this.RepositionControlsY(calculatedDeclination, this._lblDist2.Location.Y);
				Control[] calculatedDeclinationValues =
				{
					                                      this._lblpcCalculatedMagneticDeclinationDate,
					                                      this._tbIpcCalculatedMagneticDeclination,
					                                      this._tbIpcMagneticDeclination
				                                      };
				this.RepositionControlsY(calculatedDeclinationValues, this._tbAccessPointToIpcDistance.Location.Y);
				Control[] buttons =
				{
					                  this._btnCopyCalcDeclinToDeclin
				                  };
				// With the designer position of the distance box, this is 253 minus 3, which is
				// 250.
				this.RepositionControlsY(buttons, this._tbAccessPointToIpcDistance.Location.Y - 3);
				// The PSP vector is recalculated on load, before read-only state is worked out
				// just below.
				this.SiteNavigationVm.CalculateTiePointToIpc();
			}

			// Must come last before PostOnLoad, because the PSP recalculation above can change the
			// state it reads.
			this.SetGpsVectorReadOnly();
			this.PostOnLoad();
		}

		protected override bool OnSave()
		{
			// Persistence goes through the global object rather than the bound view model. Its
			// bool is handed straight back to the base form.
			bool save = this._Global.SaveSiteNavigationVm();
			return(save);
		}

		protected override bool OnValidate()
		{
			// Validation is likewise delegated to the global object, and its result is returned
			// unchanged.
			bool open = this._Global.ValidateSiteNavigationVm();
			return(open);
		}

		private void RepositionControlsY(Control[] controls, int y)
		{
			// Keeps each control's X and replaces only its Y, so the PSP rearrangement moves rows
			// without shifting columns.
			controls.ForEach(c => c.Location = new Point(c.Location.X, y));
		}

		/// <summary>
		/// The Access Point to IPC azimuth and distance become read-only only when both ends of the
		/// vector have complete fixes. The IPC end is always one of them. The other end is the tie
		/// point for PSP sites and the access point otherwise. If either end lacks a northing or
		/// easting, the user can type the vector by hand.
		/// </summary>
		private void SetGpsVectorReadOnly()
		{
			// Despite the "WasPresent" names, these read the current coordinates, not earlier
			// ones.
			bool sppWasPresent = this.SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing != null &&
			                     this.SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting != null;
			bool tpWasPresent = this.SiteNavigationVm.TiePointLocationUtmNorthing != null &&
			                    this.SiteNavigationVm.TiePointLocationUtmEasting != null;
			bool apWasPresent = this.SiteNavigationVm.SiteNavigationLocationUtmNorthing != null &&
			                    this.SiteNavigationVm.SiteNavigationLocationUtmEasting != null;
			// Example: a PSP site with a complete IPC and a tie point missing its easting gives
			// true and false, which is false, so both boxes stay editable. A non-PSP site with
			// complete IPC and access-point fixes gives true, so both become read-only whatever
			// the tie point holds.
			this._tbAccessPointToIpcAzimuth.ReadOnly =
				this._tbAccessPointToIpcDistance.ReadOnly = (sppWasPresent &&
				                                             (this.IsPspSample ? tpWasPresent : apWasPresent));
		}

		/// <summary>
		/// Base metadata is applied first. The cast then assumes the base loaded the
		/// site-navigation metadata type, and it throws InvalidCastException if any other type is
		/// present.
		/// </summary>
		protected override void SetMetadata()
		{
			base.SetMetadata();
			var viewMetadata = (SiteNavigationVmViewMetadata)this._Metadata;
			this._lblAccessPoint.SetMetadata(viewMetadata.LblAccessPoint);
			this._lblAccessPointToIPC.SetMetadata(viewMetadata.LblAccessPointToIpc);
			this._lblTiePt.SetMetadata(viewMetadata.LblTiePt);
			this._lblSpp.SetMetadata(viewMetadata.LblSpp);
			this._lblDiam.SetMetadata(viewMetadata.LblDiam1);
			this._lblAzim.SetMetadata(viewMetadata.LblAzim1);
			this._lblDist.SetMetadata(viewMetadata.LblDist1);
			this._lblTiePointGps.SetMetadata(viewMetadata.LblTiePointGps);
			this._lblRefPt.SetMetadata(viewMetadata.LblRefPt);
			this._lblOffsetReferencePin.SetMetadata(viewMetadata.LblOffsetReferencePin);
			this._lblIpc.SetMetadata(viewMetadata.LblIpc);
			this._lblReferencePointToIpc.SetMetadata(viewMetadata.LblReferencePointToIpc);
			this._lblAzimRefPt.SetMetadata(viewMetadata.LblAzim2);
			this._lblDist2.SetMetadata(viewMetadata.LblDist2);
			this._lblCalcDeclin.SetMetadata(viewMetadata.LblCalcDeclin);
			this._lblDeclin.SetMetadata(viewMetadata.LblDeclin);
			this._lblOffsetGpsLocation.SetMetadata(viewMetadata.LblOffsetGpsLocation);
			this._lblGpsType.SetMetadata(viewMetadata.LblGpsType);
			this._lblIntendedIpcGpsCoord.SetMetadata(viewMetadata.LblIntendedIpcGpsCoord);
			this._lblActualIpcGpsCoord.SetMetadata(viewMetadata.LblActualIpcGpsCoord);
			this._lblPspRpToIpcBar.SetMetadata(viewMetadata.LblPspRpToIpcBar);
			this._cbIpcGpsType.SetMetadata(viewMetadata.CbIpcGpsType);
			this._btnAccessPointGps.SetMetadata(viewMetadata.BtnAccessPointGps);
			this._btnTpGps.SetMetadata(viewMetadata.BtnTpGps);
			// The intended-coordinates label takes the BtnIpcPreviousGps entry, and _lblAzimRefPt
			// above takes LblAzim2.
			this._lblIpcGpsIntended.SetMetadata(viewMetadata.BtnIpcPreviousGps);
			this._btnIpcPostGps.SetMetadata(viewMetadata.BtnIpcPostGps);
			this._tbAccessPointToIpcDistance.SetMetadata(viewMetadata.TbAccessPointToIpcDistance);
			this._tbAccessPointToIpcAzimuth.SetMetadata(viewMetadata.TbAccessPointToIpcAzimuth);
			this._tbReferencePointToIpcDistance.SetMetadata(viewMetadata.TbReferencePointToIpcDistance);
			this._tbReferencePointFeatureToReferencePinDistance.SetMetadata(viewMetadata.
			                                                                TbReferencePointFeatureToReferencePinDistance);
			this._tbTiePointFeatureToTiePointAzimuth.SetMetadata(viewMetadata.
			                                                     TbTiePointFeatureToTiePointAzimuth);
			this._tbTiePointGpsAzimuthOffset.SetMetadata(viewMetadata.TbTiePointGpsAzimuthOffset);
			this._tbTiePointFeatureTreeSpecies.SetMetadata(viewMetadata.
			                                               TbTiePointReferenceFeatureTreeSpecies);
			this._tbIpcGpsAzimuthOffset.SetMetadata(viewMetadata.IpcGpsAzimuthOffset);
			this._tbIpcGpsDistanceOffset.SetMetadata(viewMetadata.IpcGpsDistanceOffset);
			this._tbIpcGpsProcessedFilename.SetMetadata(viewMetadata.IpcGpsProcessedFileName);
			this._tbTiePointFeatureToTiePointDistance.SetMetadata(viewMetadata.
			                                                      TbTiePointFeatureToTiePointDistance);
			this._tbReferencePointFeatureToReferencePinAzimuth.SetMetadata(viewMetadata.
			                                                               TbReferencePointFeatureToReferencePinAzimuth);
			this._tbReferencePointReferenceTreeDiameter.SetMetadata(viewMetadata.
			                                                        TbReferencePointReferenceTreeDiameter);
			this._tbReferencePointFeatureTreeSpecies.SetMetadata(viewMetadata.
			                                                     TbReferencePointFeatureTreeSpecies);
			this._tbTiePointGpsDistanceOffset.SetMetadata(viewMetadata.TbTiePointGpsDistanceOffset);
			this._tbIpcCalculatedMagneticDeclination.SetMetadata(viewMetadata.IpcCalculatedMagneticDeclination);
			this._tbIpcMagneticDeclination.SetMetadata(viewMetadata.IpcMagneticDeclination);
			this._tbReferencePointToIpcAzimuth.SetMetadata(viewMetadata.TbReferencePointToIpcAzimuth);
			this._tbTiePointReferenceTreeDiameter.SetMetadata(viewMetadata.TbTiePointReferenceTreeDiameter);
			this.LblToggleStatus.SetMetadata(viewMetadata.LblToggleStatus);
		}

		/// <summary>
		/// Nothing is bound when there is no view model for this sequence, and the GPS buttons keep
		/// their designer text.
		/// </summary>
		public void SetupBinding()
		{
			if (this.SiteNavigationVm != null)
			{
				// All Bind calls happen with tracking switched off. Keep any new binding between
				// TrackingOff and TrackingOn.
				this.SiteNavigationVm.TrackingOff();
				// A single BindingSource serves every bound control, so all of them share one
				// current item, the view model.
				var bindingSource = new BindingSource();
				bindingSource.DataSource = this.SiteNavigationVm;
				this._tbAccessPointToIpcAzimuth.Bind(bindingSource);
				this._tbAccessPointToIpcDistance.Bind(bindingSource);
				this._tbTiePointFeatureTreeSpecies.Bind(bindingSource);
				this._tbTiePointReferenceTreeDiameter.Bind(bindingSource);
				this._tbTiePointFeatureToTiePointAzimuth.Bind(bindingSource);
				this._tbTiePointFeatureToTiePointDistance.Bind(bindingSource);
				this._tbReferencePointFeatureTreeSpecies.Bind(bindingSource);
				this._tbReferencePointReferenceTreeDiameter.Bind(bindingSource);
				this._tbReferencePointFeatureToReferencePinAzimuth.Bind(bindingSource);
				this._tbReferencePointFeatureToReferencePinDistance.Bind(bindingSource);
				this._tbTiePointGpsAzimuthOffset.Bind(bindingSource);
				this._tbTiePointGpsDistanceOffset.Bind(bindingSource);
				this._tbReferencePointToIpcAzimuth.Bind(bindingSource);
				this._tbReferencePointToIpcDistance.Bind(bindingSource);
				this._tbIpcCalculatedMagneticDeclination.Bind(bindingSource);
				this._tbIpcMagneticDeclination.Bind(bindingSource);
				this._tbIpcGpsAzimuthOffset.Bind(bindingSource);
				this._tbIpcGpsDistanceOffset.Bind(bindingSource);
				this._tbIpcGpsProcessedFilename.Bind(bindingSource);
				this._cbIpcGpsType.Bind(bindingSource);
				this._lblIpcGpsIntended.Bind(bindingSource);
				this.SiteNavigationVm.TrackingOn();
				// The GPS buttons are not data-bound. Their text is set here and refreshed by each
				// GPS click handler.
				this._btnAccessPointGps.Text = this.SiteNavigationVm.SiteNavigationLocationGps;
				this._btnTpGps.Text = this.SiteNavigationVm.TiePointLocationGps;
				this._btnIpcPostGps.Text = this.SiteNavigationVm.IntegratedPlotCenterLocationGps;
			}
		}

		/// <summary>
		/// The comment source always receives both the current and the previous view model,
		/// whichever sequence is shown. It replaces any earlier source, so calling this again does
		/// not add duplicates.
		/// </summary>
		private void SetupComments()
		{
			var entry = new CommentSource(_COMMENTS_LABEL,
			                              _COMMENTS_LABEL,
			                              this._Global.SiteNavigationVm(SiteVisitSequence.Current),
			                              this._Global.SiteNavigationVm(SiteVisitSequence.Previous),
			                              string.Empty,
			                              0,
			                              this.SiteVisitSequence);
			this.CommentSources.Clear();
			this.CommentSources.Add(entry);
		}

		/// <summary>
		/// Menu actions are handled only if the base form left them unhandled. Actions not listed
		/// here are returned unchanged, with handled still false.
		/// </summary>
		protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
		{
			// The base form gets the first chance at the action. Its handled flag comes back
			// through the out parameter and gates the switch below.
			CommandAction action = base.ShowCommandForm(out handled, status);
			if (!handled)
			{
				switch (action)
				{
					// GpsAddIpc opens the access-point GPS editor, GpsImportIpc opens the IPC
					// editor, and GpsAddTiePoint opens the tie-point editor. A null sender and
					// null args are passed because the handlers ignore them.
					case CommandAction.GpsAddIpc:
						this.BtnAccessPointGps_Click(null, null);
						handled = true;
						break;
					case CommandAction.GpsImportIpc:
						this.BtnIpcPostGps_Click(null, null);
						handled = true;
						break;
					case CommandAction.GpsAddTiePoint:
						this.BtnTpGps_Click(null, null);
						handled = true;
						break;
					// Switches view and then calls the base OnEsc directly. This skips this form's
					// OnEsc, which would navigate home or to the validation results instead.
					case CommandAction.Validation:
						this.ViewManager.SwitchToView(this._ViewMetadataProvider.ViewType("Vri Header"));
						base.OnEsc();
						handled = true;
						break;
					case CommandAction.HelpGeoRef:
						Msg.Info("Not implemented.  Show GeoRef PDF");
						handled = true;
						break;
					case CommandAction.Photos:
						Msg.Info("Not Implemented - Photos");
						handled = true;
						break;
					case CommandAction.AccessNotes:
						// Unlike the Validation case, switching to Access Notes does not call any
						// OnEsc.
						this.ViewManager.SwitchToView(this._ViewMetadataProvider.ViewType("Access Notes"));
						handled = true;
						break;
					// Whether QAMsg counts as handled is left to OnF4.
					case CommandAction.QAMsg:
						handled = this.OnF4();
						break;
				}
			}

			// The action is returned whether or not it was handled, so the caller can still act on
			// it.
			return(action);
		}

#endregion

#region designer

		/// <summary>
		/// Releases designer-owned components only on an explicit dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing is false on the finalizer path, where managed components must not be
			// touched. Only the base class is told to dispose then.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control and sets its position for a 640 by 480 client area. The controls
		/// are then added between SuspendLayout and ResumeLayout, so layout runs once. Designer
		/// text stays on screen when no view model is loaded, because SetupBinding then binds
		/// nothing.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeader = new MetadataLabel();
			this._lblIpcGpsIntended = new MetadataLabel();
			this._btnIpcPostGps = new MetadataButton();
			this._btnAccessPointGps = new MetadataButton();
			this._btnTpGps = new MetadataButton();
			this._lblpcCalculatedMagneticDecDate = new MetadataLabel();
			this.label38 = new MetadataLabel();
			this._tbIpcGpsAzimuthOffset = new MetadataTextBox();
			this._tbTiePointFeatureToTiePointDistance = new MetadataTextBox();
			this._cbIpcGpsType = new MetadataComboBox();
			this._lblGpsType = new MetadataLabel();
			this._lblDeclin = new MetadataLabel();
			this._lblCalcDeclin = new MetadataLabel();
			this._lblDist2 = new MetadataLabel();
			this._lblIntendedIpcGpsCoord = new MetadataLabel();
			this._lblOffsetReferencePin = new MetadataLabel();
			this._tbReferencePointFeatureToReferencePinAzimuth = new MetadataTextBox();
			this._tbReferencePointReferenceTreeDiameter = new MetadataTextBox();
			this.label28 = new MetadataLabel();
			this._tbReferencePointFeatureTreeSpecies = new MetadataTextBox();
			this._lblRefPt = new MetadataLabel();
			this._tbTiePointGpsDistanceOffset = new MetadataTextBox();
			this._tbIpcCalculatedMagneticDeclination = new MetadataTextBox();
			this._tbIpcMagneticDeclination = new MetadataTextBox();
			this._tbReferencePointToIpcAzimuth = new MetadataTextBox();
			this._tbTiePointFeatureTreeSpecies = new MetadataTextBox();
			this._lblTiePt = new MetadataLabel();
			this._tbTiePointReferenceTreeDiameter = new MetadataTextBox();
			this._lblSpp = new MetadataLabel();
			this._lblAzim = new MetadataLabel();
			this._lblAccessPoint = new MetadataLabel();
			this._lblDist = new MetadataLabel();
			this._lblDiam = new MetadataLabel();
			this._lblOffsetGpsLocation = new MetadataLabel();
			this._lblReferencePointToIpc = new MetadataLabel();
			this._tbTiePointGpsAzimuthOffset = new MetadataTextBox();
			this._tbTiePointFeatureToTiePointAzimuth = new MetadataTextBox();
			this._tbReferencePointFeatureToReferencePinDistance = new MetadataTextBox();
			this._lblIpc = new MetadataLabel();
			this._tbReferencePointToIpcDistance = new MetadataTextBox();
			this._tbIpcGpsDistanceOffset = new MetadataTextBox();
			this._lblpcCalculatedMagneticDeclinationDate = new MetadataLabel();
			this._lblActualIpcGpsCoord = new MetadataLabel();
			this._lblTiePointGps = new MetadataLabel();
			this._btnCopyTiePt = new ImageButton();
			this._btnCopyCalcDeclinToDeclin = new ImageButton();
			this.TbTiePointTreeSpecies = new MetadataTextBox();
			this.LblToggleStatus = new MetadataLabel();
			this._tbIpcGpsProcessedFilename = new MetadataTextBox();
			this.metadataLabel1 = new MetadataLabel();
			this._tbAccessPointToIpcDistance = new MetadataTextBox();
			this._tbAccessPointToIpcAzimuth = new MetadataTextBox();
			this._lblAccessPointToIPC = new MetadataLabel();
			this._lblAzimRefPt = new MetadataLabel();
			this._lblPspRpToIpcBar = new MetadataLabel();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = Color.Black;
			this.lblHeader.Font = new Font("Tahoma", 8F, FontStyle.Regular);
			this.lblHeader.ForeColor = Color.White;
			this.lblHeader.Location = new Point(1, 1);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new Size(640, 27);
			this.lblHeader.Text = "Navigation";
			// 
			// _lblIpcGpsIntended
			// 
			this._lblIpcGpsIntended.Enabled = false;
			this._lblIpcGpsIntended.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblIpcGpsIntended.Location = new Point(300, 415);
			this._lblIpcGpsIntended.Name = "_lblIpcGpsIntended";
			this._lblIpcGpsIntended.Size = new Size(320, 20);
			this._lblIpcGpsIntended.Text = "N:4282182 E:0559741 e:2000";
			// 
			// _btnIpcPostGps
			// 
			this._btnIpcPostGps.AllowFocus = true;
			this._btnIpcPostGps.Font = new Font("Tahoma", 6F, FontStyle.Regular);
			this._btnIpcPostGps.Location = new Point(300, 442);
			this._btnIpcPostGps.Name = "_btnIpcPostGps";
			this._btnIpcPostGps.Size = new Size(320, 32);
			this._btnIpcPostGps.TabIndex = 23;
			this._btnIpcPostGps.Text = "N:4282182 E:0559741 e:2000";
			// 
			// _btnAccessPointGps
			// 
			this._btnAccessPointGps.AllowFocus = true;
			this._btnAccessPointGps.Font = new Font("Tahoma", 6F, FontStyle.Regular);
			this._btnAccessPointGps.Location = new Point(149, 31);
			this._btnAccessPointGps.Name = "_btnAccessPointGps";
			this._btnAccessPointGps.Size = new Size(300, 29);
			this._btnAccessPointGps.TabIndex = 0;
			this._btnAccessPointGps.Text = "N:4282182 E:0559741 e2000";
			// 
			// _btnTpGps
			// 
			this._btnTpGps.AllowFocus = true;
			this._btnTpGps.Font = new Font("Tahoma", 6F, FontStyle.Regular);
			this._btnTpGps.Location = new Point(410, 93);
			this._btnTpGps.Name = "_btnTpGps";
			this._btnTpGps.Size = new Size(227, 59);
			this._btnTpGps.TabIndex = 5;
			this._btnTpGps.Text = "N:4282182 E:0559741 e:2000";
			// 
			// _lblpcCalculatedMagneticDecDate
			// 
			this._lblpcCalculatedMagneticDecDate.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblpcCalculatedMagneticDecDate.Location = new Point(335, 259);
			this._lblpcCalculatedMagneticDecDate.Name = "_lblpcCalculatedMagneticDecDate";
			this._lblpcCalculatedMagneticDecDate.Size = new Size(94, 23);
			this._lblpcCalculatedMagneticDecDate.Text = "Calc. Date";
			// 
			// label38
			// 
			this.label38.Location = new Point(0, 0);
			this.label38.Name = "label38";
			this.label38.Size = new Size(100, 20);
			// 
			// _tbIpcGpsAzimuthOffset
			// 
			this._tbIpcGpsAzimuthOffset.AllowFocus = true;
			this._tbIpcGpsAzimuthOffset.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbIpcGpsAzimuthOffset.Location = new Point(187, 335);
			this._tbIpcGpsAzimuthOffset.Name = "_tbIpcGpsAzimuthOffset";
			this._tbIpcGpsAzimuthOffset.Size = new Size(52, 35);
			this._tbIpcGpsAzimuthOffset.TabIndex = 21;
			this._tbIpcGpsAzimuthOffset.Tag = "  Azimuth";
			this._tbIpcGpsAzimuthOffset.Text = "  289";
			// 
			// _tbTiePointFeatureToTiePointDistance
			// 
			this._tbTiePointFeatureToTiePointDistance.AllowFocus = true;
			this._tbTiePointFeatureToTiePointDistance.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointFeatureToTiePointDistance.Location = new Point(325, 89);
			this._tbTiePointFeatureToTiePointDistance.Name = "_tbTiePointFeatureToTiePointDistance";
			this._tbTiePointFeatureToTiePointDistance.Size = new Size(60, 35);
			this._tbTiePointFeatureToTiePointDistance.TabIndex = 4;
			this._tbTiePointFeatureToTiePointDistance.Tag = "Set District";
			this._tbTiePointFeatureToTiePointDistance.Text = "85.3";
			// 
			// _cbIpcGpsType
			// 
			this._cbIpcGpsType.AllowFocus = true;
			this._cbIpcGpsType.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._cbIpcGpsType.IsBound = false;
			this._cbIpcGpsType.Location = new Point(454, 335);
			this._cbIpcGpsType.Name = "_cbIpcGpsType";
			this._cbIpcGpsType.Size = new Size(166, 35);
			this._cbIpcGpsType.TabIndex = 23;
			this._cbIpcGpsType.Tag = "gpstype";
			// 
			// _lblGpsType
			// 
			this._lblGpsType.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblGpsType.Location = new Point(345, 339);
			this._lblGpsType.Name = "_lblGpsType";
			this._lblGpsType.Size = new Size(106, 24);
			this._lblGpsType.Text = "GPS Type:";
			this._lblGpsType.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblDeclin
			// 
			this._lblDeclin.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblDeclin.Location = new Point(572, 260);
			this._lblDeclin.Name = "_lblDeclin";
			this._lblDeclin.Size = new Size(64, 20);
			this._lblDeclin.Text = "Declin";
			this._lblDeclin.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblCalcDeclin
			// 
			this._lblCalcDeclin.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblCalcDeclin.Location = new Point(434, 260);
			this._lblCalcDeclin.Name = "_lblCalcDeclin";
			this._lblCalcDeclin.Size = new Size(112, 20);
			this._lblCalcDeclin.Text = "Calc. Declin";
			this._lblCalcDeclin.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblDist2
			// 
			this._lblDist2.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblDist2.Location = new Point(257, 224);
			this._lblDist2.Name = "_lblDist2";
			this._lblDist2.Size = new Size(56, 23);
			this._lblDist2.Text = "Dist.";
			this._lblDist2.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblIntendedIpcGpsCoord
			// 
			this._lblIntendedIpcGpsCoord.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblIntendedIpcGpsCoord.Location = new Point(10, 415);
			this._lblIntendedIpcGpsCoord.Name = "_lblIntendedIpcGpsCoord";
			this._lblIntendedIpcGpsCoord.Size = new Size(285, 20);
			this._lblIntendedIpcGpsCoord.Text = "Intended IPC GPS Coordinates:";
			this._lblIntendedIpcGpsCoord.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblOffsetReferencePin
			// 
			this._lblOffsetReferencePin.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblOffsetReferencePin.Location = new Point(7, 180);
			this._lblOffsetReferencePin.Name = "_lblOffsetReferencePin";
			this._lblOffsetReferencePin.Size = new Size(187, 22);
			this._lblOffsetReferencePin.Text = "Offset Reference Pin";
			// 
			// _tbReferencePointFeatureToReferencePinAzimuth
			// 
			this._tbReferencePointFeatureToReferencePinAzimuth.AllowFocus = true;
			this._tbReferencePointFeatureToReferencePinAzimuth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointFeatureToReferencePinAzimuth.Location = new Point(260, 133);
			this._tbReferencePointFeatureToReferencePinAzimuth.Name = "_tbReferencePointFeatureToReferencePinAzimuth";
			this._tbReferencePointFeatureToReferencePinAzimuth.Size = new Size(52, 35);
			this._tbReferencePointFeatureToReferencePinAzimuth.TabIndex = 9;
			this._tbReferencePointFeatureToReferencePinAzimuth.Tag = "Dist";
			this._tbReferencePointFeatureToReferencePinAzimuth.Text = "289";
			// 
			// _tbReferencePointReferenceTreeDiameter
			// 
			this._tbReferencePointReferenceTreeDiameter.AllowFocus = true;
			this._tbReferencePointReferenceTreeDiameter.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointReferenceTreeDiameter.Location = new Point(186, 133);
			this._tbReferencePointReferenceTreeDiameter.Name = "_tbReferencePointReferenceTreeDiameter";
			this._tbReferencePointReferenceTreeDiameter.Size = new Size(63, 35);
			this._tbReferencePointReferenceTreeDiameter.TabIndex = 8;
			this._tbReferencePointReferenceTreeDiameter.Tag = "Diam";
			this._tbReferencePointReferenceTreeDiameter.Text = "48.5";
			// 
			// label28
			// 
			this.label28.BackColor = Color.Black;
			this.label28.Location = new Point(13, 217);
			this.label28.Name = "label28";
			this.label28.Size = new Size(614, 2);
			// 
			// _tbReferencePointFeatureTreeSpecies
			// 
			this._tbReferencePointFeatureTreeSpecies.AllowFocus = true;
			this._tbReferencePointFeatureTreeSpecies.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointFeatureTreeSpecies.Location = new Point(114, 133);
			this._tbReferencePointFeatureTreeSpecies.Name = "_tbReferencePointFeatureTreeSpecies";
			this._tbReferencePointFeatureTreeSpecies.Size = new Size(59, 35);
			this._tbReferencePointFeatureTreeSpecies.TabIndex = 7;
			this._tbReferencePointFeatureTreeSpecies.Tag = "Species";
			this._tbReferencePointFeatureTreeSpecies.Text = "FDI";
			// 
			// _lblRefPt
			// 
			this._lblRefPt.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblRefPt.Location = new Point(7, 126);
			this._lblRefPt.Name = "_lblRefPt";
			this._lblRefPt.Size = new Size(53, 51);
			this._lblRefPt.Text = "Ref. Pt.";
			// 
			// _tbTiePointGpsDistanceOffset
			// 
			this._tbTiePointGpsDistanceOffset.AllowFocus = true;
			this._tbTiePointGpsDistanceOffset.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointGpsDistanceOffset.Location = new Point(325, 174);
			this._tbTiePointGpsDistanceOffset.Name = "_tbTiePointGpsDistanceOffset";
			this._tbTiePointGpsDistanceOffset.Size = new Size(60, 35);
			this._tbTiePointGpsDistanceOffset.TabIndex = 12;
			this._tbTiePointGpsDistanceOffset.Tag = "  Dist";
			this._tbTiePointGpsDistanceOffset.Text = "89.5";
			// 
			// _tbIpcCalculatedMagneticDeclination
			// 
			this._tbIpcCalculatedMagneticDeclination.AllowFocus = true;
			this._tbIpcCalculatedMagneticDeclination.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbIpcCalculatedMagneticDeclination.Location = new Point(436, 293);
			this._tbIpcCalculatedMagneticDeclination.Name = "_tbIpcCalculatedMagneticDeclination";
			this._tbIpcCalculatedMagneticDeclination.Size = new Size(64, 35);
			this._tbIpcCalculatedMagneticDeclination.TabIndex = 17;
			this._tbIpcCalculatedMagneticDeclination.Tag = "Calc";
			this._tbIpcCalculatedMagneticDeclination.Text = "  ";
			// 
			// _tbIpcMagneticDeclination
			// 
			this._tbIpcMagneticDeclination.AllowFocus = true;
			this._tbIpcMagneticDeclination.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbIpcMagneticDeclination.Location = new Point(573, 293);
			this._tbIpcMagneticDeclination.Name = "_tbIpcMagneticDeclination";
			this._tbIpcMagneticDeclination.Size = new Size(63, 35);
			this._tbIpcMagneticDeclination.TabIndex = 20;
			this._tbIpcMagneticDeclination.Tag = "Decline";
			this._tbIpcMagneticDeclination.Text = "  ";
			// 
			// _tbReferencePointToIpcAzimuth
			// 
			this._tbReferencePointToIpcAzimuth.AllowFocus = true;
			this._tbReferencePointToIpcAzimuth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointToIpcAzimuth.Location = new Point(187, 293);
			this._tbReferencePointToIpcAzimuth.Name = "_tbReferencePointToIpcAzimuth";
			this._tbReferencePointToIpcAzimuth.Size = new Size(52, 35);
			this._tbReferencePointToIpcAzimuth.TabIndex = 15;
			this._tbReferencePointToIpcAzimuth.Tag = "Date";
			this._tbReferencePointToIpcAzimuth.Text = "  360";
			// 
			// _tbTiePointFeatureTreeSpecies
			// 
			this._tbTiePointFeatureTreeSpecies.AllowFocus = true;
			this._tbTiePointFeatureTreeSpecies.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointFeatureTreeSpecies.Location = new Point(113, 89);
			this._tbTiePointFeatureTreeSpecies.Name = "_tbTiePointFeatureTreeSpecies";
			this._tbTiePointFeatureTreeSpecies.Size = new Size(60, 35);
			this._tbTiePointFeatureTreeSpecies.TabIndex = 1;
			this._tbTiePointFeatureTreeSpecies.Tag = "Select Species ";
			this._tbTiePointFeatureTreeSpecies.Text = "FDI";
			// 
			// _lblTiePt
			// 
			this._lblTiePt.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblTiePt.Location = new Point(7, 74);
			this._lblTiePt.Name = "_lblTiePt";
			this._lblTiePt.Size = new Size(48, 47);
			this._lblTiePt.Text = "Tie Pt.";
			// 
			// _tbTiePointReferenceTreeDiameter
			// 
			this._tbTiePointReferenceTreeDiameter.AllowFocus = true;
			this._tbTiePointReferenceTreeDiameter.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointReferenceTreeDiameter.Location = new Point(186, 89);
			this._tbTiePointReferenceTreeDiameter.Name = "_tbTiePointReferenceTreeDiameter";
			this._tbTiePointReferenceTreeDiameter.Size = new Size(63, 35);
			this._tbTiePointReferenceTreeDiameter.TabIndex = 2;
			this._tbTiePointReferenceTreeDiameter.Tag = "Set Diameter";
			this._tbTiePointReferenceTreeDiameter.Text = "185.4";
			// 
			// _lblSpp
			// 
			this._lblSpp.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblSpp.Location = new Point(115, 63);
			this._lblSpp.Name = "_lblSpp";
			this._lblSpp.Size = new Size(48, 20);
			this._lblSpp.Text = "SPP";
			this._lblSpp.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblAzim
			// 
			this._lblAzim.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblAzim.Location = new Point(241, 63);
			this._lblAzim.Name = "_lblAzim";
			this._lblAzim.Size = new Size(74, 20);
			this._lblAzim.Text = "Azim";
			this._lblAzim.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblAccessPoint
			// 
			this._lblAccessPoint.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblAccessPoint.Location = new Point(7, 37);
			this._lblAccessPoint.Name = "_lblAccessPoint";
			this._lblAccessPoint.Size = new Size(136, 20);
			this._lblAccessPoint.Text = "Access Point:";
			this._lblAccessPoint.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblDist
			// 
			this._lblDist.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblDist.Location = new Point(322, 63);
			this._lblDist.Name = "_lblDist";
			this._lblDist.Size = new Size(43, 20);
			this._lblDist.Text = "Dist.";
			this._lblDist.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblDiam
			// 
			this._lblDiam.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblDiam.Location = new Point(185, 63);
			this._lblDiam.Name = "_lblDiam";
			this._lblDiam.Size = new Size(65, 20);
			this._lblDiam.Text = "Diam";
			// 
			// _lblOffsetGpsLocation
			// 
			this._lblOffsetGpsLocation.Font = new Font("Tahoma", 7F, FontStyle.Underline);
			this._lblOffsetGpsLocation.Location = new Point(5, 333);
			this._lblOffsetGpsLocation.Name = "_lblOffsetGpsLocation";
			this._lblOffsetGpsLocation.Size = new Size(183, 24);
			this._lblOffsetGpsLocation.Text = "Offset GPS Location:";
			// 
			// _lblReferencePointToIpc
			// 
			this._lblReferencePointToIpc.Font = new Font("Tahoma", 7F, FontStyle.Underline);
			this._lblReferencePointToIpc.Location = new Point(5, 298);
			this._lblReferencePointToIpc.Name = "_lblReferencePointToIpc";
			this._lblReferencePointToIpc.Size = new Size(178, 24);
			this._lblReferencePointToIpc.Text = "Ref. Pt -> IPC:";
			// 
			// _tbTiePointGpsAzimuthOffset
			// 
			this._tbTiePointGpsAzimuthOffset.AllowFocus = true;
			this._tbTiePointGpsAzimuthOffset.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointGpsAzimuthOffset.Location = new Point(260, 174);
			this._tbTiePointGpsAzimuthOffset.Name = "_tbTiePointGpsAzimuthOffset";
			this._tbTiePointGpsAzimuthOffset.Size = new Size(52, 35);
			this._tbTiePointGpsAzimuthOffset.TabIndex = 11;
			this._tbTiePointGpsAzimuthOffset.Tag = "Date";
			this._tbTiePointGpsAzimuthOffset.Text = "360";
			// 
			// _tbTiePointFeatureToTiePointAzimuth
			// 
			this._tbTiePointFeatureToTiePointAzimuth.AllowFocus = true;
			this._tbTiePointFeatureToTiePointAzimuth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbTiePointFeatureToTiePointAzimuth.Location = new Point(260, 89);
			this._tbTiePointFeatureToTiePointAzimuth.Name = "_tbTiePointFeatureToTiePointAzimuth";
			this._tbTiePointFeatureToTiePointAzimuth.Size = new Size(52, 35);
			this._tbTiePointFeatureToTiePointAzimuth.TabIndex = 3;
			this._tbTiePointFeatureToTiePointAzimuth.Tag = "Date";
			this._tbTiePointFeatureToTiePointAzimuth.Text = "  360";
			// 
			// _tbReferencePointFeatureToReferencePinDistance
			// 
			this._tbReferencePointFeatureToReferencePinDistance.AllowFocus = true;
			this._tbReferencePointFeatureToReferencePinDistance.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointFeatureToReferencePinDistance.Location = new Point(325, 133);
			this._tbReferencePointFeatureToReferencePinDistance.Name = "_tbReferencePointFeatureToReferencePinDistance";
			this._tbReferencePointFeatureToReferencePinDistance.Size = new Size(60, 35);
			this._tbReferencePointFeatureToReferencePinDistance.TabIndex = 10;
			this._tbReferencePointFeatureToReferencePinDistance.Tag = "Set District";
			this._tbReferencePointFeatureToReferencePinDistance.Text = "85.3";
			// 
			// _lblIpc
			// 
			this._lblIpc.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblIpc.Location = new Point(29, 206);
			this._lblIpc.Name = "_lblIpc";
			this._lblIpc.Size = new Size(50, 23);
			this._lblIpc.Text = "IPC";
			this._lblIpc.TextAlign = ContentAlignment.TopCenter;
			// 
			// _tbReferencePointToIpcDistance
			// 
			this._tbReferencePointToIpcDistance.AllowFocus = true;
			this._tbReferencePointToIpcDistance.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbReferencePointToIpcDistance.Location = new Point(257, 293);
			this._tbReferencePointToIpcDistance.Name = "_tbReferencePointToIpcDistance";
			this._tbReferencePointToIpcDistance.Size = new Size(63, 35);
			this._tbReferencePointToIpcDistance.TabIndex = 16;
			this._tbReferencePointToIpcDistance.Tag = "  Dist";
			this._tbReferencePointToIpcDistance.Text = "189.5";
			// 
			// _tbIpcGpsDistanceOffset
			// 
			this._tbIpcGpsDistanceOffset.AllowFocus = true;
			this._tbIpcGpsDistanceOffset.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbIpcGpsDistanceOffset.Location = new Point(257, 335);
			this._tbIpcGpsDistanceOffset.Name = "_tbIpcGpsDistanceOffset";
			this._tbIpcGpsDistanceOffset.Size = new Size(63, 35);
			this._tbIpcGpsDistanceOffset.TabIndex = 22;
			this._tbIpcGpsDistanceOffset.Tag = "  Dist";
			this._tbIpcGpsDistanceOffset.Text = "189.5";
			// 
			// _lblpcCalculatedMagneticDeclinationDate
			// 
			this._lblpcCalculatedMagneticDeclinationDate.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblpcCalculatedMagneticDeclinationDate.Location = new Point(324, 296);
			this._lblpcCalculatedMagneticDeclinationDate.Name = "_lblpcCalculatedMagneticDeclinationDate";
			this._lblpcCalculatedMagneticDeclinationDate.Size = new Size(109, 29);
			this._lblpcCalculatedMagneticDeclinationDate.Text = "23/07/15";
			this._lblpcCalculatedMagneticDeclinationDate.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblActualIpcGpsCoord
			// 
			this._lblActualIpcGpsCoord.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblActualIpcGpsCoord.Location = new Point(10, 445);
			this._lblActualIpcGpsCoord.Name = "_lblActualIpcGpsCoord";
			this._lblActualIpcGpsCoord.Size = new Size(285, 20);
			this._lblActualIpcGpsCoord.Text = "Actual IPC GPS Coordinates:";
			this._lblActualIpcGpsCoord.TextAlign = ContentAlignment.TopRight;
			// 
			// _lblTiePointGps
			// 
			this._lblTiePointGps.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblTiePointGps.Location = new Point(458, 65);
			this._lblTiePointGps.Name = "_lblTiePointGps";
			this._lblTiePointGps.Size = new Size(149, 24);
			this._lblTiePointGps.Text = "Tie Point GPS";
			// 
			// _btnCopyTiePt
			// 
			this._btnCopyTiePt.BackColor = SystemColors.Control;
			this._btnCopyTiePt.Image = null;
			this._btnCopyTiePt.Location = new Point(51, 88);
			this._btnCopyTiePt.Name = "_btnCopyTiePt";
			this._btnCopyTiePt.Size = new Size(57, 79);
			this._btnCopyTiePt.TabIndex = 6;
			this._btnCopyTiePt.Text = "BtnCopyCalcDeclinToDeclin";
			// 
			// _btnCopyCalcDeclinToDeclin
			// 
			this._btnCopyCalcDeclinToDeclin.BackColor = SystemColors.Control;
			this._btnCopyCalcDeclinToDeclin.Image = null;
			this._btnCopyCalcDeclinToDeclin.Location = new Point(504, 286);
			this._btnCopyCalcDeclinToDeclin.Name = "_btnCopyCalcDeclinToDeclin";
			this._btnCopyCalcDeclinToDeclin.Size = new Size(66, 43);
			this._btnCopyCalcDeclinToDeclin.TabIndex = 19;
			this._btnCopyCalcDeclinToDeclin.Text = "BtnCopyCalcDeclinToDeclin";
			// 
			// TbTiePointTreeSpecies
			// 
			this.TbTiePointTreeSpecies.AllowFocus = true;
			this.TbTiePointTreeSpecies.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this.TbTiePointTreeSpecies.Location = new Point(118, 107);
			this.TbTiePointTreeSpecies.Name = "TbTiePointTreeSpecies";
			this.TbTiePointTreeSpecies.Size = new Size(49, 35);
			this.TbTiePointTreeSpecies.TabIndex = 1;
			this.TbTiePointTreeSpecies.Tag = "Select Species ";
			this.TbTiePointTreeSpecies.Text = "FDI";
			// 
			// LblToggleStatus
			// 
			this.LblToggleStatus.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this.LblToggleStatus.Location = new Point(410, 174);
			this.LblToggleStatus.Name = "LblToggleStatus";
			this.LblToggleStatus.Size = new Size(187, 22);
			this.LblToggleStatus.Text = "F10 - Toggle Status";
			this.LblToggleStatus.TextAlign = ContentAlignment.TopCenter;
			// 
			// _tbIpcGpsProcessedFilename
			// 
			this._tbIpcGpsProcessedFilename.AllowFocus = true;
			this._tbIpcGpsProcessedFilename.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbIpcGpsProcessedFilename.Location = new Point(455, 375);
			this._tbIpcGpsProcessedFilename.MaxLength = 50;
			this._tbIpcGpsProcessedFilename.Name = "_tbIpcGpsProcessedFilename";
			this._tbIpcGpsProcessedFilename.Size = new Size(166, 35);
			this._tbIpcGpsProcessedFilename.TabIndex = 24;
			this._tbIpcGpsProcessedFilename.Text = "GPS File Identifier";
			// 
			// metadataLabel1
			// 
			this.metadataLabel1.Font = new Font("Tahoma", 7F, FontStyle.Underline);
			this.metadataLabel1.Location = new Point(272, 378);
			this.metadataLabel1.Name = "metadataLabel1";
			this.metadataLabel1.Size = new Size(178, 24);
			this.metadataLabel1.Text = "GPS Identifiler:";
			this.metadataLabel1.TextAlign = ContentAlignment.TopRight;
			// 
			// _tbAccessPointToIpcDistance
			// 
			this._tbAccessPointToIpcDistance.AllowFocus = true;
			this._tbAccessPointToIpcDistance.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbAccessPointToIpcDistance.Location = new Point(258, 253);
			this._tbAccessPointToIpcDistance.Name = "_tbAccessPointToIpcDistance";
			this._tbAccessPointToIpcDistance.Size = new Size(63, 35);
			this._tbAccessPointToIpcDistance.TabIndex = 14;
			this._tbAccessPointToIpcDistance.Tag = "  Dist";
			this._tbAccessPointToIpcDistance.Text = "189.5";
			// 
			// _tbAccessPointToIpcAzimuth
			// 
			this._tbAccessPointToIpcAzimuth.AllowFocus = true;
			this._tbAccessPointToIpcAzimuth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._tbAccessPointToIpcAzimuth.Location = new Point(188, 253);
			this._tbAccessPointToIpcAzimuth.Name = "_tbAccessPointToIpcAzimuth";
			this._tbAccessPointToIpcAzimuth.Size = new Size(52, 35);
			this._tbAccessPointToIpcAzimuth.TabIndex = 13;
			this._tbAccessPointToIpcAzimuth.Tag = "Date";
			this._tbAccessPointToIpcAzimuth.Text = "  360";
			// 
			// _lblAccessPointToIPC
			// 
			this._lblAccessPointToIPC.Font = new Font("Tahoma", 7F, FontStyle.Underline);
			this._lblAccessPointToIPC.Location = new Point(6, 258);
			this._lblAccessPointToIPC.Name = "_lblAccessPointToIPC";
			this._lblAccessPointToIPC.Size = new Size(178, 24);
			this._lblAccessPointToIPC.Text = "Acc. Pt -> IPC:";
			// 
			// _lblAzimRefPt
			// 
			this._lblAzimRefPt.Font = new Font("Tahoma", 7F, FontStyle.Regular);
			this._lblAzimRefPt.Location = new Point(188, 225);
			this._lblAzimRefPt.Name = "_lblAzimRefPt";
			this._lblAzimRefPt.Size = new Size(53, 20);
			this._lblAzimRefPt.Text = "Azim";
			this._lblAzimRefPt.TextAlign = ContentAlignment.TopCenter;
			// 
			// _lblPspRpToIpcBar
			// 
			this._lblPspRpToIpcBar.BackColor = Color.Black;
			this._lblPspRpToIpcBar.Location = new Point(13, 308);
			this._lblPspRpToIpcBar.Name = "_lblPspRpToIpcBar";
			this._lblPspRpToIpcBar.Size = new Size(614, 2);
			// 
			// FormSiteNavigation
			// 
			this.AutoScaleDimensions = new SizeF(192F, 192F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(640, 480);
			this.Controls.Add(this._lblPspRpToIpcBar);
			this.Controls.Add(this._tbAccessPointToIpcDistance);
			this.Controls.Add(this._tbAccessPointToIpcAzimuth);
			this.Controls.Add(this._lblAccessPointToIPC);
			this.Controls.Add(this.metadataLabel1);
			this.Controls.Add(this._tbIpcGpsProcessedFilename);
			this.Controls.Add(this.LblToggleStatus);
			this.Controls.Add(this._btnCopyCalcDeclinToDeclin);
			this.Controls.Add(this._btnCopyTiePt);
			this.Controls.Add(this._lblTiePointGps);
			this.Controls.Add(this._lblActualIpcGpsCoord);
			this.Controls.Add(this._lblpcCalculatedMagneticDeclinationDate);
			this.Controls.Add(this._tbIpcGpsDistanceOffset);
			this.Controls.Add(this._tbReferencePointToIpcDistance);
			this.Controls.Add(this._lblIpc);
			this.Controls.Add(this._tbReferencePointFeatureToReferencePinDistance);
			this.Controls.Add(this._tbTiePointFeatureToTiePointAzimuth);
			this.Controls.Add(this._lblAzimRefPt);
			this.Controls.Add(this._tbTiePointGpsAzimuthOffset);
			this.Controls.Add(this._tbTiePointFeatureTreeSpecies);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this._lblIpcGpsIntended);
			this.Controls.Add(this._btnIpcPostGps);
			this.Controls.Add(this._btnAccessPointGps);
			this.Controls.Add(this._btnTpGps);
			this.Controls.Add(this._lblpcCalculatedMagneticDecDate);
			this.Controls.Add(this.label38);
			this.Controls.Add(this._tbIpcGpsAzimuthOffset);
			this.Controls.Add(this._tbTiePointFeatureToTiePointDistance);
			this.Controls.Add(this._cbIpcGpsType);
			this.Controls.Add(this._lblGpsType);
			this.Controls.Add(this._lblDeclin);
			this.Controls.Add(this._lblCalcDeclin);
			this.Controls.Add(this._lblDist2);
			this.Controls.Add(this._lblIntendedIpcGpsCoord);
			this.Controls.Add(this._lblOffsetReferencePin);
			this.Controls.Add(this._tbReferencePointFeatureToReferencePinAzimuth);
			this.Controls.Add(this._tbReferencePointReferenceTreeDiameter);
			this.Controls.Add(this.label28);
			this.Controls.Add(this._tbReferencePointFeatureTreeSpecies);
			this.Controls.Add(this._lblRefPt);
			this.Controls.Add(this._tbTiePointGpsDistanceOffset);
			this.Controls.Add(this._tbIpcCalculatedMagneticDeclination);
			this.Controls.Add(this._tbIpcMagneticDeclination);
			this.Controls.Add(this._tbReferencePointToIpcAzimuth);
			this.Controls.Add(this._lblTiePt);
			this.Controls.Add(this._tbTiePointReferenceTreeDiameter);
			this.Controls.Add(this._lblSpp);
			this.Controls.Add(this._lblAzim);
			this.Controls.Add(this._lblAccessPoint);
			this.Controls.Add(this._lblDist);
			this.Controls.Add(this._lblDiam);
			this.Controls.Add(this._lblOffsetGpsLocation);
			this.Controls.Add(this._lblReferencePointToIpc);
			this.Font = new Font("Tahoma", 5F, FontStyle.Bold);
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "FormSiteNavigation";
			this.ResumeLayout(false);
		}

#endregion
	}
}
