/*
 * Edits one site visit's navigation record in a toggle view: access point, tie point, reference
 * point and IPC coordinates, the bearings and distances between them, and the magnetic
 * declination. OnLoad fetches the record for the current SiteVisitSequence. Init then fills the
 * coordinate source list, attaches the handlers and binds every field through BindSource. Each GPS
 * button opens a coordinate dialog, parses its strings back into the record, clears or
 * recalculates the access-point-to-IPC vector, and calls SetGpsVectorReadOnly. PSP sites pair the
 * IPC with the tie point instead of the access point and get a different layout. Command actions
 * reuse the button handlers.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Properties;
using CommandFormStatus = SYDAFEN.Common.UI.Controller.Core.CommandFormStatus;
using CommandAction = SYDAFEN.Common.UI.Forms.Command.CommandAction;
using MessageBox = System.Windows.Forms.MessageBox;
using ControlExtension = SYDAFEN.Common.UI.Extensions.ControlExtension;
using SitePurpose = SYDAFEN.Common.Domain.Enum.SitePurpose;
using EnumExtension = SYDAFEN.Common.Domain.Enum.EnumExtension;
using SiteNavigationVmViewMetadata = SYDAFEN.Common.Processor.View.Metadata.View.Site.SiteNavigationVmViewMetadata;
using SiteVisitSequence = SYDAFEN.Common.Domain.Enum.SiteVisitSequence;
using SiteNavigationVm = SYDAFEN.Common.ViewModel.Model.Site.SiteNavigationVm;
using BindingSource = System.Windows.Forms.BindingSource;
using Injector = SYDAFEN.Common.Utility.DependencyInjection.Injector;
using CollectionExtensions = SYDAFEN.Common.Utility.Extensions.CollectionExtensions;
using GpsCoordinatesDlg = SYDAFEN.BaseStation.UI.Dialogs.Tool.GpsCoordinatesDlg;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Control = System.Windows.Forms.Control;

#endregion

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
   /// <summary>
   /// Navigation view built on CommandedToggleControl. The base supplies SiteVisitSequence,
   /// _Global, _DataGlobal, _LookupCache, _InstanceId and _Metadata. The sequence the view is
   /// toggled to decides which visit's record is loaded, so the same control can show either the
   /// current visit or the previous one.
   /// </summary>
   public class CtrlSiteNavigation : CommandedToggleControl
   {
      /// <summary>
      /// Serves both as the name returned by View and as the label and title of the single comment
      /// source built in SetupComments.
      /// </summary>
      private const string _COMMENTS_LABEL = "Site Navigation";
      /// <summary>
      /// Warning text shown by each of the three GPS button handlers when OnLoad found no
      /// navigation record for the toggled visit.
      /// </summary>
      private const string _NO_DATA = "There is no navigation record for this site visit";

      private readonly System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Baseline for detecting an edit to the calculated declination. The Enter handler attached
      /// in Init captures the box text here, and OnCalculatedMagneticDeclinationValidated compares
      /// against it before stamping the calculation date.
      /// </summary>
      private string _calculatedMagneticDeclinationTextOnEnter;

      #region private fields

      #region META DATA
      private Common.UI.Buttons.MetadataButton _btnAccessPointGps;
      private Common.UI.Buttons.ImageButton _btnCopyCalcDeclinToDeclin;
      private Common.UI.Buttons.ImageButton _btnCopyTiePt;
      private Common.UI.Buttons.MetadataButton _btnIpcPostGps;
      private Common.UI.Buttons.MetadataButton _btnTpGps;
      private Common.UI.ComboBoxes.MetadataComboBox _cbIpcGpsType;
      private Common.UI.Labels.MetadataLabel _lblAccessPoint;
      private Common.UI.Labels.MetadataLabel _lblActualIpcGpsCoord;
      private Common.UI.Labels.MetadataLabel _lblAzim;
      private Common.UI.Labels.MetadataLabel _lblAzimRefPt;
      private Common.UI.Labels.MetadataLabel _lblReferencePointToIpc;
      private Common.UI.Labels.MetadataLabel _lblCalcDate;
      private Common.UI.Labels.MetadataLabel _lblCalcDeclin;
      private Common.UI.Labels.MetadataLabel _lblDeclin;
      private Common.UI.Labels.MetadataLabel _lblDiam;
      private Common.UI.Labels.MetadataLabel _lblDist;
      private Common.UI.Labels.MetadataLabel _lblDist2;
      private Common.UI.Labels.MetadataLabel _lblGpsType;
      private Common.UI.Labels.MetadataLabel _lblIntendedIpcGpsCoord;
      private Common.UI.Labels.MetadataLabel _lblIpc;
      private Common.UI.Labels.MetadataLabel _lblIpcBar;
      private Common.UI.Labels.MetadataLabel _lblIpcCalculatedMagneticDeclinationDate;
      private Common.UI.Labels.MetadataLabel _lblIpcPreviousGps;
      private Common.UI.Labels.MetadataLabel _lblOffsetGpsLocation;
      private Common.UI.Labels.MetadataLabel _lblOffsetReferencePin;
      private Common.UI.Labels.MetadataLabel _lblRefPt;
      private Common.UI.Labels.MetadataLabel _lblSpp;
      private Common.UI.Labels.MetadataLabel _lblTiePointGps;
      private Common.UI.Labels.MetadataLabel _lblTiePt;
      private Common.UI.Labels.MetadataLabel _lblTreeToPin;
      /// <summary>
      /// Editing this box is what refreshes the calculation date. See the Enter and Validated
      /// handlers attached in Init.
      /// </summary>
      private Common.UI.Textboxes.MetadataTextBox _tbIpcCalculatedMagneticDeclination;
      private Common.UI.Textboxes.MetadataTextBox _tbIpcGpsAzimuthOffset;
      private Common.UI.Textboxes.MetadataTextBox _tbIpcGpsDistanceOffset;
      private Common.UI.Textboxes.MetadataTextBox _tbIpcGpsProcessedFileName;
      private Common.UI.Textboxes.MetadataTextBox _tbIpcMagneticDeclination;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointFeatureToReferencePinAzimuth;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointFeatureToReferencePinDistance;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointFeatureTreeSpecies;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointReferenceTreeDiameter;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointToIpcAzimuth;
      private Common.UI.Textboxes.MetadataTextBox _tbReferencePointToIpcDistance;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointFeatureToTiePointAzimuth;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointFeatureTreeSpecies;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointGpsAzimuthOffset;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointGpsDistanceOffset;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointReferenceTreeDiameter;
      private Common.UI.Labels.MetadataLabel _lblToggleStatus;
      private Common.UI.Textboxes.MetadataTextBox _tbTiePointFeatureToTiePointDistance;
      private Common.UI.Labels.MetadataLabel metadataLabel2;
      private Common.UI.Textboxes.MetadataTextBox _tbAccessPointToIpcDistance;
      private Common.UI.Textboxes.MetadataTextBox _tbAccessPointToIpcAzimuth;
      private Common.UI.Labels.MetadataLabel _lblAccessPointToIPC;
      private Common.UI.Labels.MetadataLabel metadataLabel1;
      private Common.UI.Labels.MetadataLabel _lblPspRpToIpcBar;
      #endregion

      #endregion

      #region Constructors
      /// <summary>
      /// Builds the designer controls directly. The constructors that take dependencies create no
      /// controls themselves. InitializeComponent also runs from the Initialize override.
      /// </summary>
      public CtrlSiteNavigation()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Passes every dependency and the visit sequence to the base. OnLoad later uses that
      /// sequence to pick which visit's navigation record to load.
      /// </summary>
      public CtrlSiteNavigation(
         Common.Processor.Core.IDomainProcessor domainProcessor,
         Common.Domain.Core.IDataGlobal dataGlobal,
         Common.Processor.Data.IGlobal global,
         Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
         Common.UI.EventAggregator.ToolTip.IToolTipChange toolTipChange,
         Common.Processor.Validation.Core.IValidator validator,
         Common.Domain.LookUp.ILookupCache lookupCache,
         Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
         Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
         Common.UI.EventAggregator.UndoRedo.IUndo undo,
         Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
         Common.UI.Controller.Core.ICommandControllerProvider commandControllerProvider,
         Common.Domain.Enum.SiteVisitSequence siteVisitSequence)
         : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo,
                viewMappingProvider, commandControllerProvider, siteVisitSequence)
      {
      }

      /// <summary>
      /// Variant that identifies the view by instance id and type instead of a visit sequence. A
      /// non-null instance id keeps OnLoad from showing the F10 toggle label.
      /// </summary>
      public CtrlSiteNavigation(
         Common.Processor.Core.IDomainProcessor domainProcessor,
         Common.Domain.Core.IDataGlobal dataGlobal,
         Common.Processor.Data.IGlobal global,
         Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
         Common.UI.EventAggregator.ToolTip.IToolTipChange toolTipChange,
         Common.Processor.Validation.Core.IValidator validator,
         Common.Domain.LookUp.ILookupCache lookupCache,
         Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
         Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
         Common.UI.EventAggregator.UndoRedo.IUndo undo,
         Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
         Common.UI.Controller.Core.ICommandControllerProvider commandControllerProvider,
         Guid? instanceId,
         string instanceType)
         : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo,
                viewMappingProvider, commandControllerProvider, instanceId, instanceType)
      {
      }
      #endregion //constructors

      /// <summary>
      /// Always allows comments. The comment sources themselves are filled by SetupComments during
      /// OnLoad.
      /// </summary>
      public override bool CanShowComments
      {
         get { return true; }
      }

      public override string CommentsTitleText
      {
         get { return "Site Navigation Comments"; }
      }

      public override IEnumerable<Guid> InstanceIds
      {
         // Uses the record for the current view. This throws if no navigation record was loaded.
         get { return new List<Guid> { SiteNavigationVm.Id }; }
      }

      /// <summary>
      /// Re-read from _DataGlobal.SitePurpose on every access. It decides the layout, which point
      /// forms the far end of the access-point-to-IPC vector, and whether CalculateTiePointToIpc
      /// runs.
      /// </summary>
      private bool IsPspSample
      {
         get { return EnumExtension.IsPsp(_DataGlobal.SitePurpose); }
      }

      /// <summary>
      /// Assigned in OnLoad and read by every handler. It stays null when the toggled visit has no
      /// navigation record, which is why the GPS handlers and OnLoad test it before use.
      /// </summary>
      private SiteNavigationVm SiteNavigationVm
      {
         get;
         set;
      }

      /// <summary>
      /// Same text as the comments label, so the view name and the comment source label always
      /// match.
      /// </summary>
      public override string View
      {
         get { return _COMMENTS_LABEL; }
      }

      #region Event Handlers

      /// <summary>
      /// Works on the displayed text, not on the view model. The copied value reaches the record
      /// only through the box's own binding.
      /// </summary>
      private void _btnCopyCalcDeclinToDeclin_Click(object sender, EventArgs e)
      {
         // Overwrites the declination actually used with the calculated value, but only after the
         // user confirms.
         if (IsOkayToCopy())
         {
            _tbIpcMagneticDeclination.Text = _tbIpcCalculatedMagneticDeclination.Text;
         }
      }

      /// <summary>
      /// Same confirmation flow as the declination copy. Existing reference point values are
      /// overwritten, including with blanks when the tie point boxes are empty.
      /// </summary>
      private void _btnCopyTiePt_Click(object sender, EventArgs e)
      {
         // Copies all four tie point tree fields onto the reference point fields in one step. The
         // copy runs only after the user confirms.
         if (IsOkayToCopy())
         {
            _tbReferencePointFeatureTreeSpecies.Text = _tbTiePointFeatureTreeSpecies.Text;
            _tbReferencePointReferenceTreeDiameter.Text = _tbTiePointReferenceTreeDiameter.Text;
            _tbReferencePointFeatureToReferencePinAzimuth.Text = _tbTiePointFeatureToTiePointAzimuth.Text;
            _tbReferencePointFeatureToReferencePinDistance.Text = _tbTiePointFeatureToTiePointDistance.Text;
         }
      }

      /// <summary>
      /// One BindingSource over the record is shared by every bound control. Each control's Bind
      /// call is given only that source, except the date label, which names its property. With no
      /// record it does nothing, and the controls keep their designer text, such as "Not Set" on
      /// the GPS buttons.
      /// </summary>
      public void BindSource()
      {
         if (SiteNavigationVm != null)
         {
            // Turn off the change tracking so that we can view all of the fields without marking the entity as dirty
            SiteNavigationVm.TrackingOff();

            // Configure the specific controls
            var bindingSource = new BindingSource
                                {
                                   DataSource = SiteNavigationVm
                                };

            // The GPS buttons are bound as well, so their captions follow the record, and the
            // click handlers also assign the caption directly after each edit.
            _btnAccessPointGps.Bind(bindingSource);
            _tbTiePointFeatureTreeSpecies.Bind(bindingSource);
            _tbTiePointReferenceTreeDiameter.Bind(bindingSource);
            _tbTiePointFeatureToTiePointAzimuth.Bind(bindingSource);
            _tbTiePointFeatureToTiePointDistance.Bind(bindingSource);
            _tbAccessPointToIpcAzimuth.Bind(bindingSource);
            _tbAccessPointToIpcDistance.Bind(bindingSource);
            _btnTpGps.Bind(bindingSource);
            _tbReferencePointFeatureTreeSpecies.Bind(bindingSource);
            _tbReferencePointReferenceTreeDiameter.Bind(bindingSource);
            _tbReferencePointFeatureToReferencePinAzimuth.Bind(bindingSource);
            _tbReferencePointFeatureToReferencePinDistance.Bind(bindingSource);
            _tbTiePointGpsAzimuthOffset.Bind(bindingSource);
            _tbTiePointGpsDistanceOffset.Bind(bindingSource);
            _tbReferencePointToIpcAzimuth.Bind(bindingSource);
            _tbReferencePointToIpcDistance.Bind(bindingSource);
            // This label binds to a text property named explicitly rather than the default binding
            // for the control.
            _lblIpcCalculatedMagneticDeclinationDate.Bind(bindingSource, "IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText");
            _tbIpcCalculatedMagneticDeclination.Bind(bindingSource);
            _tbIpcMagneticDeclination.Bind(bindingSource);
            _tbIpcGpsAzimuthOffset.Bind(bindingSource);
            _tbIpcGpsDistanceOffset.Bind(bindingSource);
            _tbIpcGpsProcessedFileName.Bind(bindingSource);
            _cbIpcGpsType.Bind(bindingSource);
            _lblIpcPreviousGps.Bind(bindingSource);
            _btnIpcPostGps.Bind(bindingSource);

            // Turn the tracking back on
            SiteNavigationVm.TrackingOn();
         }
      }

      /// <summary>
      /// Flow: guard against a missing record, note whether the access point had a full
      /// northing/easting pair, show the dialog with the current values, and on OK write all four
      /// values back. Then refresh the caption, clear the vector if the pair was broken, and
      /// recompute read-only state.
      /// </summary>
      private void BtnAccess_Click(object sender, EventArgs e)
      {
         if (SiteNavigationVm == null)
         {
            MessageBox.Show(_NO_DATA, "No Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else
         {
            // store previous state
            bool utmGpsVectorSpecified = SiteNavigationVm.SiteNavigationLocationUtmNorthing.HasValue && SiteNavigationVm.SiteNavigationLocationUtmEasting.HasValue;

            // Each nullable value is interpolated into a string, so a missing value opens as an
            // empty field. For example, a null zone gives "" rather than a placeholder. readOnly
            // false lets the user edit every field, and the result is read right after Show
            // returns.
            GpsCoordinatesDlg dlg = Show<GpsCoordinatesDlg>(
                                                            Injector.IsParameter("Access Point Coordinates", "defaultTitle"),
                                                            Injector.IsParameter(string.Empty, "defaultUpdateTime"),
                                                            Injector.IsParameter(string.Empty, "defaultSatInView"),
                                                            Injector.IsParameter(string.Empty, "defaultGps"),
                                                            Injector.IsParameter($"{SiteNavigationVm.SiteNavigationLocationUtmZone}", "defaultUtm"),
                                                            Injector.IsParameter($"{SiteNavigationVm.SiteNavigationLocationUtmNorthing}", "defaultNorthing"),
                                                            Injector.IsParameter($"{SiteNavigationVm.SiteNavigationLocationUtmEasting}", "defaultEasting"),
                                                            Injector.IsParameter($"{SiteNavigationVm.SiteNavigationLocationElevation}", "defaultElevation"),
                                                            Injector.IsParameter(false, "readOnly")
                                                           );

            if (dlg.DialogResult == DialogResult.OK)
            {
               // A blank or non-numeric entry in the dialog clears the field instead of keeping
               // the old value. The same applies to each of the four values below.
               if (int.TryParse(dlg.ReturnUtm, out int utm))
               {
                  // The zone is parsed as an integer, so an entry such as "10" is stored as 10,
                  // while "10N" or "10.0" fails and clears the zone.
                  SiteNavigationVm.SiteNavigationLocationUtmZone = utm;
               }
               else
               {
                  SiteNavigationVm.SiteNavigationLocationUtmZone = null;
               }

               // Northing and easting are parsed as float with the current culture's number
               // format, so the decimal separator the user types must match that culture or the
               // value is cleared.
               if (float.TryParse(dlg.ReturnNorthing, out float northing))
               {
                  SiteNavigationVm.SiteNavigationLocationUtmNorthing = northing;
               }
               else
               {
                  SiteNavigationVm.SiteNavigationLocationUtmNorthing = null;
               }

               if (float.TryParse(dlg.ReturnEasting, out float easting))
               {
                  SiteNavigationVm.SiteNavigationLocationUtmEasting = easting;
               }
               else
               {
                  SiteNavigationVm.SiteNavigationLocationUtmEasting = null;
               }

               // Elevation is an integer, so a decimal entry such as "512.5" does not parse and
               // clears the elevation rather than rounding it.
               if (int.TryParse(dlg.ReturnElevation, out int elevation))
               {
                  SiteNavigationVm.SiteNavigationLocationElevation = elevation;
               }
               else
               {
                  SiteNavigationVm.SiteNavigationLocationElevation = null;
               }

               // Refreshes the button caption straight from the record's formatted GPS property,
               // so the new coordinates show at once.
               _btnAccessPointGps.Text = SiteNavigationVm.SiteNavigationLocationGps;

               // Clear the access-point-to-IPC bearing and distance only when a complete
               // northing/easting pair existed before the dialog and one half is now missing. A
               // dialog that only edits the zone or elevation leaves the vector alone, and so does
               // entering coordinates for the first time.
               if (utmGpsVectorSpecified && (!SiteNavigationVm.SiteNavigationLocationUtmNorthing.HasValue || !SiteNavigationVm.SiteNavigationLocationUtmEasting.HasValue))
               {
                  SiteNavigationVm.AccessPointToIpcAzimuth = null;
                  SiteNavigationVm.AccessPointToIpcDistance = null;
               }

               // The access point is the far end of the vector for non-PSP sites, so a change here
               // can make the bearing and distance boxes editable or lock them.
               SetGpsVectorReadOnly();

               // The dialog is disposed only on OK. A cancelled dialog is never disposed here.
               dlg.Dispose();
            }
         }
      }

      /// <summary>
      /// Same dialog round trip as the access point button, applied to the IPC coordinates. The IPC
      /// is one end of the vector on every site, so PSP sites also recalculate the vector from the
      /// tie point after the edit.
      /// </summary>
      private void BtnIpcPostGps_Click(object sender, EventArgs e)
      {
         if (SiteNavigationVm == null)
         {
            MessageBox.Show(_NO_DATA, "No Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else
         {
            // store previous state
            bool utmGpsVectorSpecified = SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing.HasValue && SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting.HasValue;

            GpsCoordinatesDlg dlg = Show<GpsCoordinatesDlg>(
                                                            Injector.IsParameter("Post Processed IPC GPS Coordinates", "defaultTitle"),
                                                            Injector.IsParameter(string.Empty, "defaultUpdateTime"),
                                                            Injector.IsParameter(string.Empty, "defaultSatInView"),
                                                            Injector.IsParameter(string.Empty, "defaultGps"),
                                                            Injector.IsParameter($"{SiteNavigationVm.IntegratedPlotCenterLocationUtmZone}", "defaultUtm"),
                                                            Injector.IsParameter($"{SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing}", "defaultNorthing"),
                                                            Injector.IsParameter($"{SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting}", "defaultEasting"),
                                                            Injector.IsParameter($"{SiteNavigationVm.IntegratedPlotCenterLocationElevation}", "defaultElevation"),
                                                            Injector.IsParameter(false, "readOnly")
                                                           );

            if (dlg.DialogResult == DialogResult.OK)
            {
               if (int.TryParse(dlg.ReturnUtm, out int utm))
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmZone = utm;
               }
               else
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmZone = null;
               }

               if (float.TryParse(dlg.ReturnNorthing, out float northing))
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing = northing;
               }
               else
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing = null;
               }

               if (float.TryParse(dlg.ReturnEasting, out float easting))
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting = easting;
               }
               else
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting = null;
               }

               if (int.TryParse(dlg.ReturnElevation, out int elevation))
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationElevation = elevation;
               }
               else
               {
                  SiteNavigationVm.IntegratedPlotCenterLocationElevation = null;
               }

               // Caption comes from the record's formatted IPC GPS property after all four values
               // are written.
               _btnIpcPostGps.Text = SiteNavigationVm.IntegratedPlotCenterLocationGps;

               // This tests the IPC pair but clears the access-point-to-IPC vector. Losing the IPC
               // northing or easting breaks the same vector that the access point dialog resets.
               if (utmGpsVectorSpecified && (!SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing.HasValue || !SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting.HasValue))
               {
                  SiteNavigationVm.AccessPointToIpcAzimuth = null;
                  SiteNavigationVm.AccessPointToIpcDistance = null;
               }

               // Runs after the clearing step, so on PSP sites the final vector values are
               // whatever CalculateTiePointToIpc leaves, even if they were just cleared.
               if (IsPspSample)
               {
                  SiteNavigationVm.CalculateTiePointToIpc();
               }

               // Called for every site type here, because the IPC end is checked in both branches
               // of SetGpsVectorReadOnly.
               SetGpsVectorReadOnly();

               dlg.Dispose();
            }
         }
      }

      /// <summary>
      /// Same dialog round trip for the tie point. Unlike the other two handlers, the vector is
      /// only touched on PSP sites, where the tie point is its far end.
      /// </summary>
      private void BtnTpGps_Click(object sender, EventArgs e)
      {
         if (SiteNavigationVm == null)
         {
            MessageBox.Show(_NO_DATA, "No Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else
         {
            // store previous state
            bool oldGPS = SiteNavigationVm.TiePointLocationUtmNorthing.HasValue &&
                          SiteNavigationVm.TiePointLocationUtmEasting.HasValue;

            GpsCoordinatesDlg dlg = Show<GpsCoordinatesDlg>(
                                                            Injector.IsParameter("Tie Point GPS Coordinates", "defaultTitle"),
                                                            Injector.IsParameter(string.Empty, "defaultUpdateTime"),
                                                            Injector.IsParameter(string.Empty, "defaultSatInView"),
                                                            Injector.IsParameter(string.Empty, "defaultGps"),
                                                            Injector.IsParameter($"{SiteNavigationVm.TiePointLocationUtmZone}", "defaultUtm"),
                                                            Injector.IsParameter($"{SiteNavigationVm.TiePointLocationUtmNorthing}", "defaultNorthing"),
                                                            Injector.IsParameter($"{SiteNavigationVm.TiePointLocationUtmEasting}", "defaultEasting"),
                                                            Injector.IsParameter($"{SiteNavigationVm.TiePointLocationElevation}", "defaultElevation"),
                                                            Injector.IsParameter(false, "readOnly")
                                                           );

            if (dlg.DialogResult == DialogResult.OK)
            {
               if (int.TryParse(dlg.ReturnUtm, out int utm))
               {
                  SiteNavigationVm.TiePointLocationUtmZone = utm;
               }
               else
               {
                  SiteNavigationVm.TiePointLocationUtmZone = null;
               }

               if (float.TryParse(dlg.ReturnNorthing, out float northing))
               {
                  SiteNavigationVm.TiePointLocationUtmNorthing = northing;
               }
               else
               {
                  SiteNavigationVm.TiePointLocationUtmNorthing = null;
               }

               if (float.TryParse(dlg.ReturnEasting, out float easting))
               {
                  SiteNavigationVm.TiePointLocationUtmEasting = easting;
               }
               else
               {
                  SiteNavigationVm.TiePointLocationUtmEasting = null;
               }

               if (int.TryParse(dlg.ReturnElevation, out int elevation))
               {
                  SiteNavigationVm.TiePointLocationElevation = elevation;
               }
               else
               {
                  SiteNavigationVm.TiePointLocationElevation = null;
               }

               // Caption refresh happens for every site purpose, even when the vector logic below
               // is skipped.
               _btnTpGps.Text = SiteNavigationVm.TiePointLocationGps;

               if (IsPspSample)
               {
                  // For PSP sites, losing a tie point coordinate clears the vector. Any other
                  // outcome recalculates it from the tie point through CalculateTiePointToIpc.
                  // Non-PSP sites leave the vector and its read-only state untouched here.
                  if (oldGPS && (!SiteNavigationVm.TiePointLocationUtmNorthing.HasValue || !SiteNavigationVm.TiePointLocationUtmEasting.HasValue))
                  {
                     SiteNavigationVm.AccessPointToIpcAzimuth = null;
                     SiteNavigationVm.AccessPointToIpcDistance = null;
                  }
                  else
                  {
                     SiteNavigationVm.CalculateTiePointToIpc();
                  }

                  SetGpsVectorReadOnly();
               }

               dlg.Dispose();
            }
         }
      }

      /// <summary>
      /// Attached only after Init sets the data source and text, so every change after load writes
      /// the chosen source back to the record.
      /// </summary>
      private void CbIpcGpsType_SelectedIndexChanged(object sender, EventArgs e)
      {
         // SelectedValue is converted to text, so the view model stores the string from the lookup
         // list.
         SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource = _cbIpcGpsType.SelectedValue.ToString();
      }
      #endregion // Event Handlers

      #region Helper Methods
      /// <summary>
      /// Setup run once from OnLoad after SiteNavigationVm is assigned. It fills and selects the
      /// coordinate source list, attaches every handler, binds the controls and sets the copy
      /// button images. The null checks here let it complete even when there is no record.
      /// </summary>
      private void Init()
      {
         // ToList gives a separate list, so appending a stored value below does not change the
         // sequence returned by the lookup cache.
         var list = _LookupCache.NullableValues("CoordinateSource").ToList();

         // A stored coordinate source that is no longer in the lookup list is appended. Without
         // it, the drop-down list could not show the saved value.
         if (null != SiteNavigationVm &&
             !string.IsNullOrEmpty(SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource) &&
             !list.Contains(SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource))
         {
            list.Add(SiteNavigationVm.IntegratedPlotCenterLocationCoordinateSource);
         }

         // The list becomes the combo's items. Because the combo is a drop-down list, setting Text
         // below selects the matching item, which is why the stored value had to be appended
         // first.
         _cbIpcGpsType.DataSource = list;
         // With no record, or no stored source, the text is set to empty.
         _cbIpcGpsType.Text = SiteNavigationVm?.IntegratedPlotCenterLocationCoordinateSource ?? string.Empty;
         // The handler is attached after the data source and text are set, so filling the list
         // does not write back into the view model. The handler dereferences SiteNavigationVm
         // without a check.
         _cbIpcGpsType.SelectedIndexChanged += CbIpcGpsType_SelectedIndexChanged;

         // Each copy and GPS button handler is attached here rather than in InitializeComponent.
         // The command actions in ShowCommandForm rely on these through PerformClick.
         _btnCopyCalcDeclinToDeclin.Click += _btnCopyCalcDeclinToDeclin_Click;
         _btnCopyTiePt.Click += _btnCopyTiePt_Click;
         _btnIpcPostGps.Click += BtnIpcPostGps_Click;
         _btnAccessPointGps.Click += BtnAccess_Click;
         _btnTpGps.Click += BtnTpGps_Click;
         // Captures the text as the box gains focus. Validated later compares against this to
         // decide whether the calculation date needs a new stamp.
         _tbIpcCalculatedMagneticDeclination.Enter += (s, a) => _calculatedMagneticDeclinationTextOnEnter = _tbIpcCalculatedMagneticDeclination.Text;
         _tbIpcCalculatedMagneticDeclination.Validated += OnCalculatedMagneticDeclinationValidated;

         // Must run after SiteNavigationVm is assigned in OnLoad. With no record, binding is
         // skipped and the controls stay unbound.
         BindSource();

         // Images are set here because the designer leaves both copy buttons with a null image.
         _btnCopyCalcDeclinToDeclin.Image = Resources.CopyLeftToRight;
         _btnCopyTiePt.Image = Resources.CopyTopToBottom;
      }

      /// <summary>
      /// Creates the controls before base initialization runs, so anything the base does there
      /// finds them already built.
      /// </summary>
      protected override void Initialize()
      {
         InitializeComponent();
         base.Initialize();
      }

      /// <summary>
      /// Only an explicit Yes returns true. Choosing No leaves the fields untouched.
      /// </summary>
      private static bool IsOkayToCopy()
      {
         var result = MessageBox.Show(@"Are you sure?", @"Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
         return DialogResult.Yes == result;
      }

      /// <summary>
      /// Example: the box holds "15.2" on Enter and "15.5" when validated, so the date becomes the
      /// local DateTime.Now and the baseline moves to "15.5". Validating again with "15.5" stamps
      /// nothing, and leaving the box with the text unchanged never stamps.
      /// </summary>
      private void OnCalculatedMagneticDeclinationValidated(object sender, EventArgs e)
      {
         // if we have changed the variable then update the time stamp
         if (_tbIpcCalculatedMagneticDeclination.Text != _calculatedMagneticDeclinationTextOnEnter)
         {
            SiteNavigationVm.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate = DateTime.Now;
            _calculatedMagneticDeclinationTextOnEnter = _tbIpcCalculatedMagneticDeclination.Text;
         }
      }

      protected override bool OnF1()
      {
         // The base F1 handling is suppressed only when viewing the current visit of a site that
         // is not being established. Previous-visit views and establishment visits fall through to
         // the base class.
         bool handled = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence.Previous != SiteVisitSequence;

         if (!handled)
         {
            // Only reached for previous-visit views or establishment visits. The base result
            // becomes this method's result.
            handled = base.OnF1();
         }

         return handled;
      }

      /// <summary>
      /// The order matters. The record is fetched before Init, which binds to it. Comments and the
      /// toggle label follow. The PSP layout and recalculation come before the read-only update,
      /// and PostOnLoad runs last.
      /// </summary>
      protected override void OnLoad(object sender, EventArgs e)
      {
         PreOnLoad();
         base.OnLoad(sender, e);

         // The record depends on the toggled visit sequence, so it may be null when that visit has
         // no navigation record. The click handlers and the code below guard against this.
         SiteNavigationVm = _Global.SiteNavigationVm(SiteVisitSequence);

         Init();
         SetupComments();

         // Example: a site-level view on the previous visit of a non-establishment site shows
         // "F10-Toggle : Previous". An instance view or an establishment visit shows an empty
         // label.
         string toggleLabel = string.Empty;
         // The toggle label is shown only for the site-level view, meaning no instance id, and
         // only when a previous visit exists to switch to.
         if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
         {
            toggleLabel = $"F10-Toggle : {(SiteVisitSequence == SiteVisitSequence.Current ? "Current" : "Previous")}";
         }

         _lblToggleStatus.Text = toggleLabel;

         // The tie-point-to-reference-point copy button is hidden for PSP, NPP and YSM sites.
         _btnCopyTiePt.Visible = !IsPspSample && _DataGlobal.SitePurpose != SitePurpose.N && _DataGlobal.SitePurpose != SitePurpose.Y;
         // PSP sites get a different layout, a recalculated vector and a different starting focus.
         // Other sites start with focus on the access point button.
         if (IsPspSample)
         {
            // For PSP sites, the declination labels and boxes move up to the rows of the distance
            // label and the access point vector. The copy button sits 3 pixels higher to line up
            // with the boxes.
            RepositionControlsY(new Control[] { _lblCalcDate, _lblCalcDeclin, _lblDeclin }, _lblDist2.Location.Y);
            // With the positions set in InitializeComponent, the declination labels move from Y
            // 264 to 233 and these boxes from Y 297 to 262. The copy button goes to 259.
            RepositionControlsY(new Control[] { _lblIpcCalculatedMagneticDeclinationDate, _tbIpcCalculatedMagneticDeclination, _tbIpcMagneticDeclination }, _tbAccessPointToIpcDistance.Location.Y);
            RepositionControlsY(new Control[] { _btnCopyCalcDeclinToDeclin }, _tbAccessPointToIpcDistance.Location.Y - 3);
            // For PSP sites, the access-point-to-IPC vector is recalculated from the tie point on
            // every load.
            SiteNavigationVm?.CalculateTiePointToIpc();
            // Move cursor focus away from ACCESS POINT GPS... for long-distance AP...
            _tbTiePointFeatureTreeSpecies.Focus();
         }
         else
         {
            // Non-PSP sites start on the access point GPS button, the first control in tab order.
            _btnAccessPointGps.Focus();
         }

         // This runs after the PSP recalculation, so the read-only state reflects the loaded
         // coordinates.
         if (SiteNavigationVm != null)
         {
            // SetGpsVectorReadOnly reads the record without a null check, so it is called only
            // when a record exists.
            SetGpsVectorReadOnly();
         }

         PostOnLoad();
      }

      /// <summary>
      /// Changes only the vertical position. Each control keeps its X, so the PSP layout shifts
      /// rows without moving columns.
      /// </summary>
      private void RepositionControlsY(Control[] controls, int y)
      {
         CollectionExtensions.ForEach(controls, c => { c.Location = new System.Drawing.Point(c.Location.X, y); });
      }

      /// <summary>
      /// Recomputes the read-only state of the two access-point-to-IPC boxes from which coordinate
      /// pairs are present. Call it after any change to the IPC, tie point or access point
      /// coordinates.
      /// </summary>
      private void SetGpsVectorReadOnly()
      {
         // Dereferences SiteNavigationVm directly. Callers make sure a record exists first, as
         // OnLoad and each GPS handler do.
         bool ip2IpcVectorSpecified = SiteNavigationVm.IntegratedPlotCenterLocationUtmNorthing.HasValue &&
                                      SiteNavigationVm.IntegratedPlotCenterLocationUtmEasting.HasValue;
         bool tp2IpcVectorSpecified = SiteNavigationVm.TiePointLocationUtmNorthing.HasValue && SiteNavigationVm.TiePointLocationUtmEasting.HasValue;
         bool sn2IpcVectorSpecified = SiteNavigationVm.SiteNavigationLocationUtmNorthing.HasValue &&
                                      SiteNavigationVm.SiteNavigationLocationUtmEasting.HasValue;

         // The bearing and distance can only be typed in while one end of the vector lacks a
         // complete northing/easting pair. The IPC end is always checked. The other end is the tie
         // point for PSP sites and the access point otherwise. For example, if the IPC and access
         // point both have coordinates on a non-PSP site, the boxes are read-only even when the
         // tie point is empty.
         _tbAccessPointToIpcDistance.ReadOnly = ip2IpcVectorSpecified && (IsPspSample ? tp2IpcVectorSpecified : sn2IpcVectorSpecified);
         // Both boxes use the same expression, so bearing and distance are always locked or
         // unlocked together.
         _tbAccessPointToIpcAzimuth.ReadOnly = ip2IpcVectorSpecified && (IsPspSample ? tp2IpcVectorSpecified : sn2IpcVectorSpecified);
      }

      /// <summary>
      /// Runs the base first, then hands each control its entry from the view metadata. The cast
      /// throws InvalidCastException if _Metadata is any other type.
      /// </summary>
      protected override void SetMetadata()
      {
         base.SetMetadata();

         // get meta data using the metadata provider which is easier to setup
         var metadata = (SiteNavigationVmViewMetadata)_Metadata;

         _lblAccessPoint.SetMetadata(metadata.LblAccessPoint);
         _lblTiePt.SetMetadata(metadata.LblTiePt);
         _lblSpp.SetMetadata(metadata.LblSpp);
         _lblDiam.SetMetadata(metadata.LblDiam1);
         _lblAzim.SetMetadata(metadata.LblAzim1);
         _lblDist.SetMetadata(metadata.LblDist1);
         _lblTiePointGps.SetMetadata(metadata.LblTiePointGps);
         _lblRefPt.SetMetadata(metadata.LblRefPt);
         _lblOffsetReferencePin.SetMetadata(metadata.LblOffsetReferencePin);
         _lblIpc.SetMetadata(metadata.LblIpc);
         _lblReferencePointToIpc.SetMetadata(metadata.LblReferencePointToIpc);
         _lblAccessPointToIPC.SetMetadata(metadata.LblAccessPointToIpc);
         _lblIpcCalculatedMagneticDeclinationDate.SetMetadata(metadata.LblIpcCalculatedMagneticDeclinationDate);
         _lblCalcDate.SetMetadata(metadata.LblCalcDate);
         _lblAzimRefPt.SetMetadata(metadata.LblAzim2);
         _lblDist2.SetMetadata(metadata.LblDist2);
         _lblCalcDeclin.SetMetadata(metadata.LblCalcDeclin);
         _lblDeclin.SetMetadata(metadata.LblDeclin);
         _lblOffsetGpsLocation.SetMetadata(metadata.LblOffsetGpsLocation);
         _lblGpsType.SetMetadata(metadata.LblGpsType);
         _lblIntendedIpcGpsCoord.SetMetadata(metadata.LblIntendedIpcGpsCoord);
         _lblActualIpcGpsCoord.SetMetadata(metadata.LblActualIpcGpsCoord);
         _lblTreeToPin.SetMetadata(metadata.LblTreeToPin);
         _lblPspRpToIpcBar.SetMetadata(metadata.LblPspRpToIpcBar);

         // The combo, the GPS buttons and the previous-GPS label take their metadata from their
         // own entries, just like the labels above.
         _cbIpcGpsType.SetMetadata(metadata.CbIpcGpsType);
         _btnAccessPointGps.SetMetadata(metadata.BtnAccessPointGps);
         _btnTpGps.SetMetadata(metadata.BtnTpGps);
         _lblIpcPreviousGps.SetMetadata(metadata.BtnIpcPreviousGps);
         _btnIpcPostGps.SetMetadata(metadata.BtnIpcPostGps);

         // The access-point-to-IPC boxes receive metadata here, but their read-only state is set
         // separately by SetGpsVectorReadOnly.
         _tbAccessPointToIpcDistance.SetMetadata(metadata.TbAccessPointToIpcDistance);
         _tbAccessPointToIpcAzimuth.SetMetadata(metadata.TbAccessPointToIpcAzimuth);

         _tbReferencePointToIpcAzimuth.SetMetadata(metadata.TbReferencePointToIpcAzimuth);
         _tbReferencePointToIpcDistance.SetMetadata(metadata.TbReferencePointToIpcDistance);
         _tbReferencePointFeatureToReferencePinDistance.SetMetadata(metadata.TbReferencePointFeatureToReferencePinDistance);
         _tbTiePointFeatureToTiePointAzimuth.SetMetadata(metadata.TbTiePointFeatureToTiePointAzimuth);
         _tbTiePointGpsAzimuthOffset.SetMetadata(metadata.TbTiePointGpsAzimuthOffset);
         _tbTiePointFeatureTreeSpecies.SetMetadata(metadata.TbTiePointReferenceFeatureTreeSpecies);
         _tbIpcGpsAzimuthOffset.SetMetadata(metadata.IpcGpsAzimuthOffset);
         _tbIpcGpsDistanceOffset.SetMetadata(metadata.IpcGpsDistanceOffset);
         _tbTiePointFeatureToTiePointDistance.SetMetadata(metadata.TbTiePointFeatureToTiePointDistance);
         _tbReferencePointFeatureToReferencePinAzimuth.SetMetadata(metadata.TbReferencePointFeatureToReferencePinAzimuth);
         _tbReferencePointReferenceTreeDiameter.SetMetadata(metadata.TbReferencePointReferenceTreeDiameter);
         _tbReferencePointFeatureTreeSpecies.SetMetadata(metadata.TbReferencePointFeatureTreeSpecies);
         _tbTiePointGpsDistanceOffset.SetMetadata(metadata.TbTiePointGpsDistanceOffset);
         _tbIpcCalculatedMagneticDeclination.SetMetadata(metadata.IpcCalculatedMagneticDeclination);
         _tbIpcGpsProcessedFileName.SetMetadata(metadata.IpcGpsProcessedFileName);
         _tbIpcMagneticDeclination.SetMetadata(metadata.IpcMagneticDeclination);
         _tbTiePointReferenceTreeDiameter.SetMetadata(metadata.TbTiePointReferenceTreeDiameter);
         _lblToggleStatus.SetMetadata(metadata.LblToggleStatus);
      }

      /// <summary>
      /// Runs on each load, rebuilding the single comment source for the sequence currently shown.
      /// </summary>
      private void SetupComments()
      {
         // The comment source carries both the previous and the current visit records, along with
         // the sequence currently shown.
         var commentSource = new Common.UI.Forms.Comments.CommentSource(_COMMENTS_LABEL,
                                                                             _COMMENTS_LABEL,
                                                                             _Global.SiteNavigationVm(SiteVisitSequence.Previous),
                                                                             _Global.SiteNavigationVm(SiteVisitSequence.Current),
                                                                             string.Empty,
                                                                             0,
                                                                             SiteVisitSequence);
         // The list is cleared first so that reloading the view does not add a second source.
         CommentSources.Clear();
         CommentSources.Add(commentSource);
      }

      /// <summary>
      /// Handles the command actions the base class leaves unhandled. The GPS actions reuse the
      /// button click handlers so that their checks and side effects apply.
      /// </summary>
      protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
      {
         // The base gets the first chance. The switch only sees actions the base left unhandled.
         // Any other action is returned with handled still false.
         var action = base.ShowCommandForm(out handled, status);

         if (!handled)
         {
            switch (action)
            {
               case CommandAction.Photos:
                  System.Windows.Forms.MessageBox.Show("Not Implemented", "Photos", System.Windows.Forms.MessageBoxButtons.OK);
                  handled = true;
                  break;

               case CommandAction.ShowGeorefPdf:
                  System.Windows.Forms.MessageBox.Show("Not Implemented", "Show GeoRef PDF", System.Windows.Forms.MessageBoxButtons.OK);
                  handled = true;
                  break;

               case CommandAction.IpcPostGps:
                  // PerformClick goes through the same click handler as a mouse click, so the
                  // missing-record warning, the dialog and the vector updates all apply.
                  _btnIpcPostGps.PerformClick();
                  handled = true;
                  break;

               case CommandAction.TiePointGps:
                  _btnTpGps.PerformClick();
                  handled = true;
                  break;

               case CommandAction.AccessPointGps:
                  _btnAccessPointGps.PerformClick();
                  handled = true;
                  break;

               case CommandAction.ViewVriHeader:
                  // Switches the active view. Nothing on this view changes beforehand.
                  ViewManager.SwitchToView<CtrlVriHeader>();
                  handled = true;
                  break;

               case CommandAction.ViewAccessNotes:
                  ViewManager.SwitchToView<CtrlAccessNotes>();
                  handled = true;
                  break;
            }
         }

         return action;
      }
      #endregion // Helper Methods

      #region Windows Forms Designer
      /// <summary>
      /// Disposes the components container when there is one, then lets the base dispose the child
      /// controls and its own resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Designer-built layout. OnLoad later moves the declination row for PSP sites, and Init sets
      /// the copy button images left null here. TabIndex runs from the access point button through
      /// the tie point and reference point rows to the IPC fields.
      /// </summary>
      private void InitializeComponent()
      {
         this._tbAccessPointToIpcDistance = new Common.UI.Textboxes.MetadataTextBox();
         this._tbAccessPointToIpcAzimuth = new Common.UI.Textboxes.MetadataTextBox();
         this._lblAccessPointToIPC = new Common.UI.Labels.MetadataLabel();
         this.metadataLabel2 = new Common.UI.Labels.MetadataLabel();
         this._tbTiePointFeatureToTiePointDistance = new Common.UI.Textboxes.MetadataTextBox();
         this._tbIpcGpsProcessedFileName = new Common.UI.Textboxes.MetadataTextBox();
         this.metadataLabel1 = new Common.UI.Labels.MetadataLabel();
         this._lblToggleStatus = new Common.UI.Labels.MetadataLabel();
         this._tbReferencePointToIpcDistance = new Common.UI.Textboxes.MetadataTextBox();
         this._tbReferencePointToIpcAzimuth = new Common.UI.Textboxes.MetadataTextBox();
         this._lblTreeToPin = new Common.UI.Labels.MetadataLabel();
         this._btnCopyCalcDeclinToDeclin = new Common.UI.Buttons.ImageButton();
         this._btnCopyTiePt = new Common.UI.Buttons.ImageButton();
         this._lblTiePointGps = new Common.UI.Labels.MetadataLabel();
         this._lblActualIpcGpsCoord = new Common.UI.Labels.MetadataLabel();
         this._lblIpcCalculatedMagneticDeclinationDate = new Common.UI.Labels.MetadataLabel();
         this._tbIpcGpsDistanceOffset = new Common.UI.Textboxes.MetadataTextBox();
         this._lblIpc = new Common.UI.Labels.MetadataLabel();
         this._tbReferencePointFeatureToReferencePinDistance = new Common.UI.Textboxes.MetadataTextBox();
         this._tbTiePointFeatureToTiePointAzimuth = new Common.UI.Textboxes.MetadataTextBox();
         this._lblAzimRefPt = new Common.UI.Labels.MetadataLabel();
         this._tbTiePointGpsAzimuthOffset = new Common.UI.Textboxes.MetadataTextBox();
         this._tbTiePointFeatureTreeSpecies = new Common.UI.Textboxes.MetadataTextBox();
         this._lblIpcPreviousGps = new Common.UI.Labels.MetadataLabel();
         this._btnIpcPostGps = new Common.UI.Buttons.MetadataButton();
         this._btnAccessPointGps = new Common.UI.Buttons.MetadataButton();
         this._btnTpGps = new Common.UI.Buttons.MetadataButton();
         this._lblCalcDate = new Common.UI.Labels.MetadataLabel();
         this._tbIpcGpsAzimuthOffset = new Common.UI.Textboxes.MetadataTextBox();
         this._cbIpcGpsType = new Common.UI.ComboBoxes.MetadataComboBox();
         this._lblGpsType = new Common.UI.Labels.MetadataLabel();
         this._lblDeclin = new Common.UI.Labels.MetadataLabel();
         this._lblCalcDeclin = new Common.UI.Labels.MetadataLabel();
         this._lblDist2 = new Common.UI.Labels.MetadataLabel();
         this._lblIntendedIpcGpsCoord = new Common.UI.Labels.MetadataLabel();
         this._lblOffsetReferencePin = new Common.UI.Labels.MetadataLabel();
         this._tbReferencePointFeatureToReferencePinAzimuth = new Common.UI.Textboxes.MetadataTextBox();
         this._tbReferencePointReferenceTreeDiameter = new Common.UI.Textboxes.MetadataTextBox();
         this._lblIpcBar = new Common.UI.Labels.MetadataLabel();
         this._tbReferencePointFeatureTreeSpecies = new Common.UI.Textboxes.MetadataTextBox();
         this._lblRefPt = new Common.UI.Labels.MetadataLabel();
         this._tbTiePointGpsDistanceOffset = new Common.UI.Textboxes.MetadataTextBox();
         this._tbIpcCalculatedMagneticDeclination = new Common.UI.Textboxes.MetadataTextBox();
         this._tbIpcMagneticDeclination = new Common.UI.Textboxes.MetadataTextBox();
         this._lblTiePt = new Common.UI.Labels.MetadataLabel();
         this._tbTiePointReferenceTreeDiameter = new Common.UI.Textboxes.MetadataTextBox();
         this._lblSpp = new Common.UI.Labels.MetadataLabel();
         this._lblAzim = new Common.UI.Labels.MetadataLabel();
         this._lblAccessPoint = new Common.UI.Labels.MetadataLabel();
         this._lblDist = new Common.UI.Labels.MetadataLabel();
         this._lblDiam = new Common.UI.Labels.MetadataLabel();
         this._lblOffsetGpsLocation = new Common.UI.Labels.MetadataLabel();
         this._lblReferencePointToIpc = new Common.UI.Labels.MetadataLabel();
         this._lblPspRpToIpcBar = new Common.UI.Labels.MetadataLabel();
         this.SuspendLayout();
         // 
         // _tbAccessPointToIpcDistance
         // 
         this._tbAccessPointToIpcDistance.AllowFocus = true;
         this._tbAccessPointToIpcDistance.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbAccessPointToIpcDistance.Location = new System.Drawing.Point(214, 262);
         this._tbAccessPointToIpcDistance.Name = "_tbAccessPointToIpcDistance";
         this._tbAccessPointToIpcDistance.Size = new System.Drawing.Size(45, 23);
         this._tbAccessPointToIpcDistance.TabIndex = 14;
         this._tbAccessPointToIpcDistance.Tag = "Set Offset GPS Location Distance";
         // 
         // _tbAccessPointToIpcAzimuth
         // 
         this._tbAccessPointToIpcAzimuth.AllowFocus = true;
         this._tbAccessPointToIpcAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbAccessPointToIpcAzimuth.Location = new System.Drawing.Point(169, 262);
         this._tbAccessPointToIpcAzimuth.Name = "_tbAccessPointToIpcAzimuth";
         this._tbAccessPointToIpcAzimuth.Size = new System.Drawing.Size(34, 23);
         this._tbAccessPointToIpcAzimuth.TabIndex = 13;
         this._tbAccessPointToIpcAzimuth.Tag = "Set Offset GPS Location Azimuth";
         // 
         // _lblAccessPointToIPC
         // 
         this._lblAccessPointToIPC.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblAccessPointToIPC.Location = new System.Drawing.Point(30, 264);
         this._lblAccessPointToIPC.Name = "_lblAccessPointToIPC";
         this._lblAccessPointToIPC.Size = new System.Drawing.Size(131, 24);
         this._lblAccessPointToIPC.TabIndex = 56;
         this._lblAccessPointToIPC.Text = "Bearing, Dist to IPC:";
         this._lblAccessPointToIPC.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // metadataLabel2
         // 
         this.metadataLabel2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this.metadataLabel2.ForeColor = System.Drawing.Color.Red;
         this.metadataLabel2.Location = new System.Drawing.Point(415, 15);
         this.metadataLabel2.Name = "metadataLabel2";
         this.metadataLabel2.Size = new System.Drawing.Size(180, 47);
         this.metadataLabel2.TabIndex = 53;
         this.metadataLabel2.Text = "see Site Navigation Form Bindings.dox";
         this.metadataLabel2.Visible = false;
         // 
         // _tbTiePointFeatureToTiePointDistance
         // 
         this._tbTiePointFeatureToTiePointDistance.AllowFocus = true;
         this._tbTiePointFeatureToTiePointDistance.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointFeatureToTiePointDistance.Location = new System.Drawing.Point(302, 97);
         this._tbTiePointFeatureToTiePointDistance.Name = "_tbTiePointFeatureToTiePointDistance";
         this._tbTiePointFeatureToTiePointDistance.Size = new System.Drawing.Size(45, 23);
         this._tbTiePointFeatureToTiePointDistance.TabIndex = 4;
         this._tbTiePointFeatureToTiePointDistance.Tag = "TbTiePointFeatureToTiePointDistance";
         // 
         // _tbIpcGpsProcessedFileName
         // 
         this._tbIpcGpsProcessedFileName.AllowFocus = true;
         this._tbIpcGpsProcessedFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbIpcGpsProcessedFileName.Location = new System.Drawing.Point(361, 373);
         this._tbIpcGpsProcessedFileName.Name = "_tbIpcGpsProcessedFileName";
         this._tbIpcGpsProcessedFileName.Size = new System.Drawing.Size(210, 23);
         this._tbIpcGpsProcessedFileName.TabIndex = 22;
         this._tbIpcGpsProcessedFileName.Tag = "Set Species";
         // 
         // metadataLabel1
         // 
         this.metadataLabel1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this.metadataLabel1.Location = new System.Drawing.Point(223, 374);
         this.metadataLabel1.Name = "metadataLabel1";
         this.metadataLabel1.Size = new System.Drawing.Size(131, 24);
         this.metadataLabel1.TabIndex = 52;
         this.metadataLabel1.Text = "GPS Identifier:";
         this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblToggleStatus
         // 
         this._lblToggleStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblToggleStatus.Location = new System.Drawing.Point(32, 487);
         this._lblToggleStatus.Name = "_lblToggleStatus";
         this._lblToggleStatus.Size = new System.Drawing.Size(563, 20);
         this._lblToggleStatus.TabIndex = 51;
         this._lblToggleStatus.Text = "F10 - Toggle Label";
         this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // _tbReferencePointToIpcDistance
         // 
         this._tbReferencePointToIpcDistance.AllowFocus = true;
         this._tbReferencePointToIpcDistance.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointToIpcDistance.Location = new System.Drawing.Point(214, 296);
         this._tbReferencePointToIpcDistance.Name = "_tbReferencePointToIpcDistance";
         this._tbReferencePointToIpcDistance.Size = new System.Drawing.Size(45, 23);
         this._tbReferencePointToIpcDistance.TabIndex = 16;
         this._tbReferencePointToIpcDistance.Tag = "Set Offset GPS Location Distance";
         // 
         // _tbReferencePointToIpcAzimuth
         // 
         this._tbReferencePointToIpcAzimuth.AllowFocus = true;
         this._tbReferencePointToIpcAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointToIpcAzimuth.Location = new System.Drawing.Point(169, 296);
         this._tbReferencePointToIpcAzimuth.Name = "_tbReferencePointToIpcAzimuth";
         this._tbReferencePointToIpcAzimuth.Size = new System.Drawing.Size(34, 23);
         this._tbReferencePointToIpcAzimuth.TabIndex = 15;
         this._tbReferencePointToIpcAzimuth.Tag = "Set Offset GPS Location Azimuth";
         // 
         // _lblTreeToPin
         // 
         this._lblTreeToPin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblTreeToPin.Location = new System.Drawing.Point(256, 60);
         this._lblTreeToPin.Name = "_lblTreeToPin";
         this._lblTreeToPin.Size = new System.Drawing.Size(89, 20);
         this._lblTreeToPin.TabIndex = 50;
         this._lblTreeToPin.Text = "Tree to Pin";
         this._lblTreeToPin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _btnCopyCalcDeclinToDeclin
         // 
         this._btnCopyCalcDeclinToDeclin.BackColor = System.Drawing.SystemColors.Control;
         this._btnCopyCalcDeclinToDeclin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._btnCopyCalcDeclinToDeclin.Image = null;
         this._btnCopyCalcDeclinToDeclin.Location = new System.Drawing.Point(413, 294);
         this._btnCopyCalcDeclinToDeclin.Name = "_btnCopyCalcDeclinToDeclin";
         this._btnCopyCalcDeclinToDeclin.Size = new System.Drawing.Size(49, 29);
         this._btnCopyCalcDeclinToDeclin.TabIndex = 17;
         this._btnCopyCalcDeclinToDeclin.Text = "imageButton1";
         // 
         // _btnCopyTiePt
         // 
         this._btnCopyTiePt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._btnCopyTiePt.Image = null;
         this._btnCopyTiePt.Location = new System.Drawing.Point(91, 97);
         this._btnCopyTiePt.Name = "_btnCopyTiePt";
         this._btnCopyTiePt.Size = new System.Drawing.Size(44, 53);
         this._btnCopyTiePt.TabIndex = 6;
         this._btnCopyTiePt.Text = "imageButton1";
         // 
         // _lblTiePointGps
         // 
         this._lblTiePointGps.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblTiePointGps.Location = new System.Drawing.Point(408, 77);
         this._lblTiePointGps.Name = "_lblTiePointGps";
         this._lblTiePointGps.Size = new System.Drawing.Size(100, 17);
         this._lblTiePointGps.TabIndex = 33;
         this._lblTiePointGps.Text = "Tie Point GPS";
         // 
         // _lblActualIpcGpsCoord
         // 
         this._lblActualIpcGpsCoord.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblActualIpcGpsCoord.Location = new System.Drawing.Point(39, 452);
         this._lblActualIpcGpsCoord.Name = "_lblActualIpcGpsCoord";
         this._lblActualIpcGpsCoord.Size = new System.Drawing.Size(249, 20);
         this._lblActualIpcGpsCoord.TabIndex = 49;
         this._lblActualIpcGpsCoord.Text = "Post Processed IPC GPS Coordinates:";
         this._lblActualIpcGpsCoord.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblIpcCalculatedMagneticDeclinationDate
         // 
         this._lblIpcCalculatedMagneticDeclinationDate.BackColor = System.Drawing.Color.Transparent;
         this._lblIpcCalculatedMagneticDeclinationDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this._lblIpcCalculatedMagneticDeclinationDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
         this._lblIpcCalculatedMagneticDeclinationDate.Location = new System.Drawing.Point(269, 297);
         this._lblIpcCalculatedMagneticDeclinationDate.Name = "_lblIpcCalculatedMagneticDeclinationDate";
         this._lblIpcCalculatedMagneticDeclinationDate.Size = new System.Drawing.Size(58, 22);
         this._lblIpcCalculatedMagneticDeclinationDate.TabIndex = 17;
         this._lblIpcCalculatedMagneticDeclinationDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _tbIpcGpsDistanceOffset
         // 
         this._tbIpcGpsDistanceOffset.AllowFocus = true;
         this._tbIpcGpsDistanceOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbIpcGpsDistanceOffset.Location = new System.Drawing.Point(214, 335);
         this._tbIpcGpsDistanceOffset.Name = "_tbIpcGpsDistanceOffset";
         this._tbIpcGpsDistanceOffset.Size = new System.Drawing.Size(45, 23);
         this._tbIpcGpsDistanceOffset.TabIndex = 20;
         this._tbIpcGpsDistanceOffset.Tag = "Set Offset GPS Location Distance";
         // 
         // _lblIpc
         // 
         this._lblIpc.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
         this._lblIpc.Location = new System.Drawing.Point(31, 201);
         this._lblIpc.Name = "_lblIpc";
         this._lblIpc.Size = new System.Drawing.Size(50, 23);
         this._lblIpc.TabIndex = 37;
         this._lblIpc.Text = "IPC";
         this._lblIpc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _tbReferencePointFeatureToReferencePinDistance
         // 
         this._tbReferencePointFeatureToReferencePinDistance.AllowFocus = true;
         this._tbReferencePointFeatureToReferencePinDistance.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointFeatureToReferencePinDistance.Location = new System.Drawing.Point(302, 130);
         this._tbReferencePointFeatureToReferencePinDistance.Name = "_tbReferencePointFeatureToReferencePinDistance";
         this._tbReferencePointFeatureToReferencePinDistance.Size = new System.Drawing.Size(45, 23);
         this._tbReferencePointFeatureToReferencePinDistance.TabIndex = 10;
         this._tbReferencePointFeatureToReferencePinDistance.Tag = "TbReferencePointFeatureToReferencePinDistance";
         // 
         // _tbTiePointFeatureToTiePointAzimuth
         // 
         this._tbTiePointFeatureToTiePointAzimuth.AllowFocus = true;
         this._tbTiePointFeatureToTiePointAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointFeatureToTiePointAzimuth.Location = new System.Drawing.Point(256, 97);
         this._tbTiePointFeatureToTiePointAzimuth.Name = "_tbTiePointFeatureToTiePointAzimuth";
         this._tbTiePointFeatureToTiePointAzimuth.Size = new System.Drawing.Size(34, 23);
         this._tbTiePointFeatureToTiePointAzimuth.TabIndex = 3;
         this._tbTiePointFeatureToTiePointAzimuth.Tag = "TbTiePointFeatureToTiePointAzimuth";
         // 
         // _lblAzimRefPt
         // 
         this._lblAzimRefPt.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblAzimRefPt.Location = new System.Drawing.Point(162, 233);
         this._lblAzimRefPt.Name = "_lblAzimRefPt";
         this._lblAzimRefPt.Size = new System.Drawing.Size(53, 19);
         this._lblAzimRefPt.TabIndex = 40;
         this._lblAzimRefPt.Text = "Azim";
         this._lblAzimRefPt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _tbTiePointGpsAzimuthOffset
         // 
         this._tbTiePointGpsAzimuthOffset.AllowFocus = true;
         this._tbTiePointGpsAzimuthOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointGpsAzimuthOffset.Location = new System.Drawing.Point(256, 170);
         this._tbTiePointGpsAzimuthOffset.Name = "_tbTiePointGpsAzimuthOffset";
         this._tbTiePointGpsAzimuthOffset.Size = new System.Drawing.Size(34, 23);
         this._tbTiePointGpsAzimuthOffset.TabIndex = 11;
         this._tbTiePointGpsAzimuthOffset.Tag = "Set Offset Ref Pin Azimuth";
         // 
         // _tbTiePointFeatureTreeSpecies
         // 
         this._tbTiePointFeatureTreeSpecies.AllowFocus = true;
         this._tbTiePointFeatureTreeSpecies.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointFeatureTreeSpecies.Location = new System.Drawing.Point(149, 97);
         this._tbTiePointFeatureTreeSpecies.Name = "_tbTiePointFeatureTreeSpecies";
         this._tbTiePointFeatureTreeSpecies.Size = new System.Drawing.Size(41, 23);
         this._tbTiePointFeatureTreeSpecies.TabIndex = 1;
         this._tbTiePointFeatureTreeSpecies.Tag = "TbTiePointTreeSpecies";
         // 
         // _lblIpcPreviousGps
         // 
         this._lblIpcPreviousGps.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblIpcPreviousGps.Location = new System.Drawing.Point(304, 407);
         this._lblIpcPreviousGps.Name = "_lblIpcPreviousGps";
         this._lblIpcPreviousGps.Size = new System.Drawing.Size(244, 20);
         this._lblIpcPreviousGps.TabIndex = 26;
         this._lblIpcPreviousGps.Text = "Not Set";
         this._lblIpcPreviousGps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // _btnIpcPostGps
         // 
         this._btnIpcPostGps.AllowFocus = true;
         this._btnIpcPostGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._btnIpcPostGps.Location = new System.Drawing.Point(304, 445);
         this._btnIpcPostGps.Name = "_btnIpcPostGps";
         this._btnIpcPostGps.Size = new System.Drawing.Size(244, 38);
         this._btnIpcPostGps.TabIndex = 23;
         this._btnIpcPostGps.Text = "Not Set";
         // 
         // _btnAccessPointGps
         // 
         this._btnAccessPointGps.AllowFocus = true;
         this._btnAccessPointGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._btnAccessPointGps.Location = new System.Drawing.Point(129, 10);
         this._btnAccessPointGps.Name = "_btnAccessPointGps";
         this._btnAccessPointGps.Size = new System.Drawing.Size(265, 38);
         this._btnAccessPointGps.TabIndex = 0;
         this._btnAccessPointGps.Tag = "BtnAccessPointGps";
         this._btnAccessPointGps.Text = "Not Set";
         // 
         // _btnTpGps
         // 
         this._btnTpGps.AllowFocus = true;
         this._btnTpGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._btnTpGps.Location = new System.Drawing.Point(413, 98);
         this._btnTpGps.Name = "_btnTpGps";
         this._btnTpGps.Size = new System.Drawing.Size(186, 53);
         this._btnTpGps.TabIndex = 5;
         this._btnTpGps.Text = "Not Set";
         // 
         // _lblCalcDate
         // 
         this._lblCalcDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblCalcDate.Location = new System.Drawing.Point(266, 264);
         this._lblCalcDate.Name = "_lblCalcDate";
         this._lblCalcDate.Size = new System.Drawing.Size(72, 19);
         this._lblCalcDate.TabIndex = 42;
         this._lblCalcDate.Text = "Calc. Date";
         // 
         // _tbIpcGpsAzimuthOffset
         // 
         this._tbIpcGpsAzimuthOffset.AllowFocus = true;
         this._tbIpcGpsAzimuthOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbIpcGpsAzimuthOffset.Location = new System.Drawing.Point(169, 335);
         this._tbIpcGpsAzimuthOffset.Name = "_tbIpcGpsAzimuthOffset";
         this._tbIpcGpsAzimuthOffset.Size = new System.Drawing.Size(34, 23);
         this._tbIpcGpsAzimuthOffset.TabIndex = 19;
         this._tbIpcGpsAzimuthOffset.Tag = "Set Offset GPS Location Azimuth";
         // 
         // _cbIpcGpsType
         // 
         this._cbIpcGpsType.AllowFocus = true;
         this._cbIpcGpsType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
         this._cbIpcGpsType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this._cbIpcGpsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this._cbIpcGpsType.DropDownWidth = 225;
         this._cbIpcGpsType.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._cbIpcGpsType.IsBound = false;
         this._cbIpcGpsType.ItemHeight = 15;
         this._cbIpcGpsType.Location = new System.Drawing.Point(361, 335);
         this._cbIpcGpsType.Name = "_cbIpcGpsType";
         this._cbIpcGpsType.Size = new System.Drawing.Size(210, 23);
         this._cbIpcGpsType.TabIndex = 21;
         this._cbIpcGpsType.Tag = "Set GPS TrackingType";
         // 
         // _lblGpsType
         // 
         this._lblGpsType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblGpsType.Location = new System.Drawing.Point(273, 336);
         this._lblGpsType.Name = "_lblGpsType";
         this._lblGpsType.Size = new System.Drawing.Size(81, 19);
         this._lblGpsType.TabIndex = 24;
         this._lblGpsType.Text = "GPS Type:";
         this._lblGpsType.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblDeclin
         // 
         this._lblDeclin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblDeclin.Location = new System.Drawing.Point(440, 264);
         this._lblDeclin.Name = "_lblDeclin";
         this._lblDeclin.Size = new System.Drawing.Size(103, 19);
         this._lblDeclin.TabIndex = 44;
         this._lblDeclin.Text = "Declin Used";
         this._lblDeclin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _lblCalcDeclin
         // 
         this._lblCalcDeclin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblCalcDeclin.Location = new System.Drawing.Point(333, 264);
         this._lblCalcDeclin.Name = "_lblCalcDeclin";
         this._lblCalcDeclin.Size = new System.Drawing.Size(80, 19);
         this._lblCalcDeclin.TabIndex = 43;
         this._lblCalcDeclin.Text = "Calc. Declin";
         this._lblCalcDeclin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _lblDist2
         // 
         this._lblDist2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblDist2.Location = new System.Drawing.Point(212, 233);
         this._lblDist2.Name = "_lblDist2";
         this._lblDist2.Size = new System.Drawing.Size(50, 19);
         this._lblDist2.TabIndex = 41;
         this._lblDist2.Text = "Dist.";
         this._lblDist2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _lblIntendedIpcGpsCoord
         // 
         this._lblIntendedIpcGpsCoord.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblIntendedIpcGpsCoord.Location = new System.Drawing.Point(82, 409);
         this._lblIntendedIpcGpsCoord.Name = "_lblIntendedIpcGpsCoord";
         this._lblIntendedIpcGpsCoord.Size = new System.Drawing.Size(206, 20);
         this._lblIntendedIpcGpsCoord.TabIndex = 48;
         this._lblIntendedIpcGpsCoord.Text = "Previous IPC GPS Coordinates:";
         this._lblIntendedIpcGpsCoord.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblOffsetReferencePin
         // 
         this._lblOffsetReferencePin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblOffsetReferencePin.Location = new System.Drawing.Point(52, 171);
         this._lblOffsetReferencePin.Name = "_lblOffsetReferencePin";
         this._lblOffsetReferencePin.Size = new System.Drawing.Size(138, 22);
         this._lblOffsetReferencePin.TabIndex = 36;
         this._lblOffsetReferencePin.Text = "Offset Reference Pin";
         // 
         // _tbReferencePointFeatureToReferencePinAzimuth
         // 
         this._tbReferencePointFeatureToReferencePinAzimuth.AllowFocus = true;
         this._tbReferencePointFeatureToReferencePinAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointFeatureToReferencePinAzimuth.Location = new System.Drawing.Point(256, 130);
         this._tbReferencePointFeatureToReferencePinAzimuth.Name = "_tbReferencePointFeatureToReferencePinAzimuth";
         this._tbReferencePointFeatureToReferencePinAzimuth.Size = new System.Drawing.Size(34, 23);
         this._tbReferencePointFeatureToReferencePinAzimuth.TabIndex = 9;
         this._tbReferencePointFeatureToReferencePinAzimuth.Tag = "TbReferencePointFeatureToReferencePinAzimuth";
         // 
         // _tbReferencePointReferenceTreeDiameter
         // 
         this._tbReferencePointReferenceTreeDiameter.AllowFocus = true;
         this._tbReferencePointReferenceTreeDiameter.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointReferenceTreeDiameter.Location = new System.Drawing.Point(201, 130);
         this._tbReferencePointReferenceTreeDiameter.Name = "_tbReferencePointReferenceTreeDiameter";
         this._tbReferencePointReferenceTreeDiameter.Size = new System.Drawing.Size(45, 23);
         this._tbReferencePointReferenceTreeDiameter.TabIndex = 8;
         this._tbReferencePointReferenceTreeDiameter.Tag = "Set Diameter";
         // 
         // _lblIpcBar
         // 
         this._lblIpcBar.BackColor = System.Drawing.Color.Black;
         this._lblIpcBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._lblIpcBar.Location = new System.Drawing.Point(16, 212);
         this._lblIpcBar.Name = "_lblIpcBar";
         this._lblIpcBar.Size = new System.Drawing.Size(580, 2);
         this._lblIpcBar.TabIndex = 38;
         // 
         // _tbReferencePointFeatureTreeSpecies
         // 
         this._tbReferencePointFeatureTreeSpecies.AllowFocus = true;
         this._tbReferencePointFeatureTreeSpecies.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbReferencePointFeatureTreeSpecies.Location = new System.Drawing.Point(150, 130);
         this._tbReferencePointFeatureTreeSpecies.Name = "_tbReferencePointFeatureTreeSpecies";
         this._tbReferencePointFeatureTreeSpecies.Size = new System.Drawing.Size(40, 23);
         this._tbReferencePointFeatureTreeSpecies.TabIndex = 7;
         this._tbReferencePointFeatureTreeSpecies.Tag = "Set Species";
         // 
         // _lblRefPt
         // 
         this._lblRefPt.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblRefPt.Location = new System.Drawing.Point(31, 131);
         this._lblRefPt.Name = "_lblRefPt";
         this._lblRefPt.Size = new System.Drawing.Size(50, 15);
         this._lblRefPt.TabIndex = 35;
         this._lblRefPt.Text = "Ref. Pt.";
         // 
         // _tbTiePointGpsDistanceOffset
         // 
         this._tbTiePointGpsDistanceOffset.AllowFocus = true;
         this._tbTiePointGpsDistanceOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointGpsDistanceOffset.Location = new System.Drawing.Point(302, 170);
         this._tbTiePointGpsDistanceOffset.Name = "_tbTiePointGpsDistanceOffset";
         this._tbTiePointGpsDistanceOffset.Size = new System.Drawing.Size(45, 23);
         this._tbTiePointGpsDistanceOffset.TabIndex = 12;
         this._tbTiePointGpsDistanceOffset.Tag = "Set Offset Ref Pin Distance";
         // 
         // _tbIpcCalculatedMagneticDeclination
         // 
         this._tbIpcCalculatedMagneticDeclination.AllowFocus = true;
         this._tbIpcCalculatedMagneticDeclination.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbIpcCalculatedMagneticDeclination.Location = new System.Drawing.Point(336, 297);
         this._tbIpcCalculatedMagneticDeclination.Name = "_tbIpcCalculatedMagneticDeclination";
         this._tbIpcCalculatedMagneticDeclination.Size = new System.Drawing.Size(75, 23);
         this._tbIpcCalculatedMagneticDeclination.TabIndex = 17;
         this._tbIpcCalculatedMagneticDeclination.Tag = "Set Bearing to IPC Calc. Declin";
         this._tbIpcCalculatedMagneticDeclination.Text = "  ";
         // 
         // _tbIpcMagneticDeclination
         // 
         this._tbIpcMagneticDeclination.AllowFocus = true;
         this._tbIpcMagneticDeclination.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbIpcMagneticDeclination.Location = new System.Drawing.Point(465, 297);
         this._tbIpcMagneticDeclination.Name = "_tbIpcMagneticDeclination";
         this._tbIpcMagneticDeclination.Size = new System.Drawing.Size(52, 23);
         this._tbIpcMagneticDeclination.TabIndex = 18;
         this._tbIpcMagneticDeclination.Tag = "Set Bearing to IPC Declin";
         this._tbIpcMagneticDeclination.Text = "  ";
         // 
         // _lblTiePt
         // 
         this._lblTiePt.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblTiePt.Location = new System.Drawing.Point(31, 98);
         this._lblTiePt.Name = "_lblTiePt";
         this._lblTiePt.Size = new System.Drawing.Size(45, 25);
         this._lblTiePt.TabIndex = 34;
         this._lblTiePt.Text = "Tie Pt.";
         // 
         // _tbTiePointReferenceTreeDiameter
         // 
         this._tbTiePointReferenceTreeDiameter.AllowFocus = true;
         this._tbTiePointReferenceTreeDiameter.Font = new System.Drawing.Font("Segoe UI", 9F);
         this._tbTiePointReferenceTreeDiameter.Location = new System.Drawing.Point(201, 97);
         this._tbTiePointReferenceTreeDiameter.Name = "_tbTiePointReferenceTreeDiameter";
         this._tbTiePointReferenceTreeDiameter.Size = new System.Drawing.Size(45, 23);
         this._tbTiePointReferenceTreeDiameter.TabIndex = 2;
         this._tbTiePointReferenceTreeDiameter.Tag = "TbTiePointReferenceTreeDiameter";
         // 
         // _lblSpp
         // 
         this._lblSpp.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblSpp.Location = new System.Drawing.Point(154, 77);
         this._lblSpp.Name = "_lblSpp";
         this._lblSpp.Size = new System.Drawing.Size(33, 17);
         this._lblSpp.TabIndex = 28;
         this._lblSpp.Text = "SPP";
         this._lblSpp.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblAzim
         // 
         this._lblAzim.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblAzim.Location = new System.Drawing.Point(256, 77);
         this._lblAzim.Name = "_lblAzim";
         this._lblAzim.Size = new System.Drawing.Size(39, 20);
         this._lblAzim.TabIndex = 30;
         this._lblAzim.Text = "Azim";
         this._lblAzim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // _lblAccessPoint
         // 
         this._lblAccessPoint.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblAccessPoint.Location = new System.Drawing.Point(31, 20);
         this._lblAccessPoint.Name = "_lblAccessPoint";
         this._lblAccessPoint.Size = new System.Drawing.Size(87, 20);
         this._lblAccessPoint.TabIndex = 27;
         this._lblAccessPoint.Text = "Access Point:";
         this._lblAccessPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblDist
         // 
         this._lblDist.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblDist.Location = new System.Drawing.Point(299, 77);
         this._lblDist.Name = "_lblDist";
         this._lblDist.Size = new System.Drawing.Size(43, 20);
         this._lblDist.TabIndex = 31;
         this._lblDist.Text = "Dist.";
         this._lblDist.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblDiam
         // 
         this._lblDiam.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblDiam.Location = new System.Drawing.Point(201, 77);
         this._lblDiam.Name = "_lblDiam";
         this._lblDiam.Size = new System.Drawing.Size(45, 20);
         this._lblDiam.TabIndex = 29;
         this._lblDiam.Text = "Diam";
         this._lblDiam.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblOffsetGpsLocation
         // 
         this._lblOffsetGpsLocation.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblOffsetGpsLocation.Location = new System.Drawing.Point(15, 336);
         this._lblOffsetGpsLocation.Name = "_lblOffsetGpsLocation";
         this._lblOffsetGpsLocation.Size = new System.Drawing.Size(146, 24);
         this._lblOffsetGpsLocation.TabIndex = 46;
         this._lblOffsetGpsLocation.Text = "Offset GPS Location:";
         this._lblOffsetGpsLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblReferencePointToIpc
         // 
         this._lblReferencePointToIpc.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
         this._lblReferencePointToIpc.Location = new System.Drawing.Point(30, 297);
         this._lblReferencePointToIpc.Name = "_lblReferencePointToIpc";
         this._lblReferencePointToIpc.Size = new System.Drawing.Size(131, 24);
         this._lblReferencePointToIpc.TabIndex = 39;
         this._lblReferencePointToIpc.Text = "Bearing, Dist to IPC:";
         this._lblReferencePointToIpc.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // _lblPspRpToIpcBar
         // 
         this._lblPspRpToIpcBar.BackColor = System.Drawing.Color.Black;
         this._lblPspRpToIpcBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this._lblPspRpToIpcBar.Location = new System.Drawing.Point(16, 326);
         this._lblPspRpToIpcBar.Name = "_lblPspRpToIpcBar";
         this._lblPspRpToIpcBar.Size = new System.Drawing.Size(580, 2);
         this._lblPspRpToIpcBar.TabIndex = 57;
         // 
         // CtrlSiteNavigation
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this._lblPspRpToIpcBar);
         this.Controls.Add(this._tbAccessPointToIpcDistance);
         this.Controls.Add(this._tbAccessPointToIpcAzimuth);
         this.Controls.Add(this._lblAccessPointToIPC);
         this.Controls.Add(this.metadataLabel2);
         this.Controls.Add(this._tbTiePointFeatureToTiePointDistance);
         this.Controls.Add(this._tbIpcGpsProcessedFileName);
         this.Controls.Add(this.metadataLabel1);
         this.Controls.Add(this._lblToggleStatus);
         this.Controls.Add(this._tbReferencePointToIpcDistance);
         this.Controls.Add(this._tbReferencePointToIpcAzimuth);
         this.Controls.Add(this._lblTreeToPin);
         this.Controls.Add(this._btnCopyCalcDeclinToDeclin);
         this.Controls.Add(this._btnCopyTiePt);
         this.Controls.Add(this._lblTiePointGps);
         this.Controls.Add(this._lblActualIpcGpsCoord);
         this.Controls.Add(this._lblIpcCalculatedMagneticDeclinationDate);
         this.Controls.Add(this._tbIpcGpsDistanceOffset);
         this.Controls.Add(this._lblIpc);
         this.Controls.Add(this._tbReferencePointFeatureToReferencePinDistance);
         this.Controls.Add(this._tbTiePointFeatureToTiePointAzimuth);
         this.Controls.Add(this._lblAzimRefPt);
         this.Controls.Add(this._tbTiePointGpsAzimuthOffset);
         this.Controls.Add(this._tbTiePointFeatureTreeSpecies);
         this.Controls.Add(this._lblIpcPreviousGps);
         this.Controls.Add(this._btnIpcPostGps);
         this.Controls.Add(this._btnAccessPointGps);
         this.Controls.Add(this._btnTpGps);
         this.Controls.Add(this._lblCalcDate);
         this.Controls.Add(this._tbIpcGpsAzimuthOffset);
         this.Controls.Add(this._cbIpcGpsType);
         this.Controls.Add(this._lblGpsType);
         this.Controls.Add(this._lblDeclin);
         this.Controls.Add(this._lblCalcDeclin);
         this.Controls.Add(this._lblDist2);
         this.Controls.Add(this._lblIntendedIpcGpsCoord);
         this.Controls.Add(this._lblOffsetReferencePin);
         this.Controls.Add(this._tbReferencePointFeatureToReferencePinAzimuth);
         this.Controls.Add(this._tbReferencePointReferenceTreeDiameter);
         this.Controls.Add(this._lblIpcBar);
         this.Controls.Add(this._tbReferencePointFeatureTreeSpecies);
         this.Controls.Add(this._lblRefPt);
         this.Controls.Add(this._tbTiePointGpsDistanceOffset);
         this.Controls.Add(this._tbIpcCalculatedMagneticDeclination);
         this.Controls.Add(this._tbIpcMagneticDeclination);
         this.Controls.Add(this._lblTiePt);
         this.Controls.Add(this._tbTiePointReferenceTreeDiameter);
         this.Controls.Add(this._lblSpp);
         this.Controls.Add(this._lblAzim);
         this.Controls.Add(this._lblAccessPoint);
         this.Controls.Add(this._lblDist);
         this.Controls.Add(this._lblDiam);
         this.Controls.Add(this._lblOffsetGpsLocation);
         this.Controls.Add(this._lblReferencePointToIpc);
         this.Name = "CtrlSiteNavigation";
         this.Size = new System.Drawing.Size(616, 513);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion // Windows Forms Designer
   }
}
