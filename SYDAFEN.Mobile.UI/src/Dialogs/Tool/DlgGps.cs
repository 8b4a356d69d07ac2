/*
 * Shows live GPS readings on a small dialog and lets the user copy either the current fix or a
 * running average into the Data* properties that the UTM combo and the northing, easting and
 * elevation boxes are bound to. OnLoad fills the zone list, binds the controls and opens a GPS
 * source. From then on, the source's update handler ProcessResult queues RefreshGpsUi on the UI
 * thread. RefreshGpsUi reads the source's Position and assigns the Gps* and Average* properties,
 * whose setters redraw the labels. The static source choice and external device info outlive each
 * dialog instance, and OnClosing closes and detaches the source.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Mobile.UI.Dialogs.Core;
using SYDAFEN.Mobile.UI.GPS;
using InTheHand.Net.Sockets;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    /// <summary>
    /// Represents a dialog to display the GPS location, hdop and pdop and satellite information.
    /// If a valid location is retrieved, the user can set the location values back to the bound control
    /// for which the dialog is launched from
    /// </summary>
    public class DlgGps : EditMetadataDialog
    {
        #region Constants
        // formats
        private const string _COORDINATE_FORMAT = "{0,-10:0}";
        /// <summary>
        /// Shown in place of any null reading. The coordinate format above rounds to a whole number
        /// and pads on the right to ten characters, so 5432100.6 shows as "5432101" followed by
        /// three spaces.
        /// </summary>
        private const string _NOT_AVAILABLE_TEXT = "NA";
        /// <summary>
        /// Two decimals, left-aligned in at least four characters, so 1.234 shows as "1.23".
        /// </summary>
        private const string _PRECISION_FORMAT = "{0,-4:0.00}";

        // statics
        public static bool _IsGpsInternalSource = true;

        #endregion

        #region Member Variables
        // private
        private readonly LatLongToUTM _latLongUtm = new LatLongToUTM();
        /// <summary>
        /// The open source; null until SelectGpsSource runs and again after closing, and
        /// RefreshGpsUi reads it without a null check.
        /// </summary>
        private ISelectGpsSource _gpsDevice;
        private bool _enableGps;
        /// <summary>
        /// GPS time of the previous refresh, used to process a reading only when the time has moved
        /// on.
        /// </summary>
        private DateTime _prevGpsTime;

        // private getters/setters
        private double? _pdop;
        private double? _hdop;
        private int? _elevation;
        private int? _utm;
        private float? _northing;
        private float? _easting;
        private int? _avgElevation;
        /// <summary>
        /// Counted separately from _readingCount because altitude can be invalid on a fix whose
        /// latitude and longitude are valid; each count is the divisor for its own averages.
        /// </summary>
        private int _elevationReadingCount;
        /// <summary>
        /// Incremented before the Average* setters run, so it already includes the reading being
        /// averaged.
        /// </summary>
        private int _readingCount;
        private int? _avgUtm;
        private float? _avgLatitude;
        private float? _avgLongitude;
        private float? _avgNorthing;
        private float? _avgEasting;
        private int _gpsSattelites;
        private DateTime _gpsTime;

        // designer
        private System.ComponentModel.IContainer components;
        private ToolTipLabel _lblToolTip;
        private Button btnGpsSource;
        private Button btnSetGps;
        private Button btnSetAverage;
        private Label label1;
        private MetadataComboBox cbUtm;
        private MetadataTextBox tbNorthing;
        private MetadataTextBox tbEasting;
        private MetadataTextBox tbElevation;
        private Label _lblNorthing;
        private Label _lblEasting;
        private Label _lblElevation;
        private Label label7;
        private Label lblSattelites;
        private Label _lblCurrent;
        private Label _currentNorthing;
        private Label _currentEasting;
        private Label _currentElevation;
        private Label _currentUtm;
        private Label _lblAverage;
        private Label _lblResetAvg;
        private Label _averageNorthing;
        private Label _averageEasting;
        private Label _averageElevation;
        private Label _averageUtm;
        private Label lblHdop;
        private Label label9;
        private Label lblPdop;
        private Label label11;
        private Label lblTime;
        private Label _lblUtm;
        #endregion

        #region Constructors
        public DlgGps(
            IDomainProcessor domainProcessor,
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
            ViewInfo viewInfo,
            ValidationResult validationResult,
            bool enableGps,
            int? utm,
            float? northing,
            float? easting,
            int? elevation)
            : base(
                domainProcessor,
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
                viewInfo,
                validationResult)
        {
            // Stores the flag and the initial bound values; the base constructor has already run
            // at this point.
            MyConstructor(enableGps, utm, northing, easting, elevation);
        }

        protected override void Initialize()
        {
            // Creates the controls before the base initialization; the parameterless constructor
            // builds them without the base steps.
            InitializeComponent();

            base.Initialize();
        }

        public DlgGps()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        public bool Copied { get; private set; }

        /// <summary>
        /// If the manager/user has unchecked GPS, and the device cannot open the GPS, then
        /// NO GPS is opened
        /// </summary>
        public bool IsGpsActive
        {
            // False when GPS was disabled by the caller or when no source has been opened yet or
            // the dialog has closed.
            get { return _enableGps && _gpsDevice != null; }
        }

        /// <summary>
        /// Gps External info is the Serial Port / Bluetooth Device to talk to a recognized GPS on the external port
        /// or via bluetooth
        /// </summary>
        public static BluetoothDeviceInfo GpsExternalInfo { get; set; }

        /// <summary>
        /// Important; although it says Data, this is the updated value.
        /// </summary>
        public float DataLatitude { get; set; }

        /// <summary>
        /// Written only together with DataLatitude by the two copy actions.
        /// </summary>
        public float DataLongitude { get; set; }

        /// <summary>
        /// Either 7,8,9,10,11 or 12.
        /// </summary>
        public string UtmString { get; set; }
        /// <summary>
        /// Either 7,8,9,10,11 or 12.
        /// </summary>
        public int? DataUtm
        {
            // Parses the combo text, so "10" gives 10 and an empty string gives null;
            // Convert.ToInt32 throws on non-numeric text.
            get { return !string.IsNullOrEmpty(UtmString) ? Convert.ToInt32(UtmString) : (int?)null; }
            set
            {
                // A null int? formats as an empty string, so null round-trips back to null through
                // the getter.
                UtmString = value.ToString();
            }
        }

        public float? DataNorthing { get; set; }

        public float? DataEasting { get; set; }

        public int? DataElevation { get; set; }

        public float? GpsLatitude { get; set; }

        public float? GpsLongitude { get; set; }

        public double? GpsPdop
        {
            get { return _pdop; }
            set
            {
                _pdop = value;
                // For example 1.5 displays as "1.50" and null displays as "NA".
                lblPdop.Text = (_pdop != null) ? string.Format(_PRECISION_FORMAT, _pdop) : _NOT_AVAILABLE_TEXT;
            }
        }

        public double? GpsHdop
        {
            get { return _hdop; }
            set
            {
                _hdop = value;
                lblHdop.Text = (_hdop != null) ? string.Format(_PRECISION_FORMAT, _hdop) : _NOT_AVAILABLE_TEXT;
            }
        }

        public int? GpsElevation
        {
            get { return _elevation; }
            set
            {
                _elevation = value;
                _currentElevation.Text = _elevation != null
                                         ? _elevation.ToString()
                                         : _NOT_AVAILABLE_TEXT;
            }
        }

        public int? GpsUtm
        {
            get { return _utm; }
            set
            {
                _utm = value;
                _currentUtm.Text = GpsUtm != null
                                         ? _utm.ToString()
                                         : _NOT_AVAILABLE_TEXT;
            }
        }

        public float? GpsNorthing
        {
            get { return _northing; }
            set
            {
                _northing = value;
                _currentNorthing.Text = _northing != null
                                         ? string.Format(_COORDINATE_FORMAT, _northing)
                                         : _NOT_AVAILABLE_TEXT;
            }
        }

        public float? GpsEasting
        {
            get { return _easting; }
            set
            {
                _easting = value;
                _currentEasting.Text = _easting != null
                                         ? string.Format(_COORDINATE_FORMAT, _easting)
                                         : _NOT_AVAILABLE_TEXT;
            }
        }

        public int? AverageElevation
        {
            get { return _avgElevation; }
            set
            {
                if (value != null)
                {
                    // on first call, simply set average to value (so select what is non-null)
                    _avgElevation = (_avgElevation == null) ? value : ((_avgElevation * (_elevationReadingCount - 1)) + value) / _elevationReadingCount;
                    _averageElevation.Text = string.Format(_COORDINATE_FORMAT, _avgElevation);
                }
            }
        }

        public int? AverageUtm
        {
            get { return _avgUtm; }
            set
            {
                if (value != null)
                {
                    // Same running mean as elevation but divided by _readingCount, so the caller
                    // must increment that count first.
                    _avgUtm = (_avgUtm == null) ? value : ((_avgUtm * (_readingCount - 1)) + value) / _readingCount;
                    _averageUtm.Text = _avgUtm.ToString();
                }
            }
        }

        public float? AverageLatitude
        {
            get { return _avgLatitude; }
            set
            {
                if (value != null)
                {
                    // Float running mean: an average of 49.0, a count of 3 and a new value of 49.3
                    // give (49.0*2+49.3)/3 = 49.1.
                    _avgLatitude = (_avgLatitude == null) ? value : ((_avgLatitude * (_readingCount - 1)) + value) / _readingCount;
                }
            }
        }

        public float? AverageLongitude
        {
            get { return _avgLongitude; }
            set
            {
                if (value != null)
                {
                    _avgLongitude = (_avgLongitude == null) ? value : ((_avgLongitude * (_readingCount - 1)) + value) / _readingCount;
                }
            }
        }

        public float? AverageNorthing
        {
            get { return _avgNorthing; }
            set
            {
                if (value != null)
                {
                    _avgNorthing = (_avgNorthing == null) ? value : ((_avgNorthing * (_readingCount - 1)) + value) / _readingCount;
                    _averageNorthing.Text = string.Format(_COORDINATE_FORMAT, _avgNorthing);
                }
            }
        }

        public float? AverageEasting
        {
            get { return _avgEasting; }
            set
            {
                if (value != null)
                {
                    _avgEasting = (_avgEasting == null) ? value : ((_avgEasting * (_readingCount - 1)) + value) / _readingCount;
                    _averageEasting.Text = string.Format(_COORDINATE_FORMAT, _avgEasting);
                }
            }
        }

        public int GpsSatteliteCount
        {
            get { return _gpsSattelites; }
            set
            {
                _gpsSattelites = value;
                lblSattelites.Text = _gpsSattelites.ToString();
            }
        }

        public DateTime GpsTime
        {
            get { return _gpsTime; }
            set
            {
                _gpsTime = value;
                // RefreshTimeGui can clear the current coordinates, so assigning a time is not
                // side-effect free.
                RefreshTimeGui();
            }
        }

        #endregion

        #region Baubles/Bling
        private void MyConstructor(bool enableGps, int? utm, float? northing, float? easting, int? elevation)
        {
            _enableGps = enableGps;

            // Goes through the DataUtm setter, so UtmString becomes empty when utm is null.
            DataUtm = utm;
            DataNorthing = northing;
            DataEasting = easting;
            DataElevation = elevation;

            Copied = false;
            // KeyPreview is set in the designer, so this handler sees keys typed into the child
            // controls too.
            KeyUp += GpsDialog_KeyUp;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The F2 key and the quote key still cycle the source through btnGpsSource_Click while
            // the button is hidden.
            btnGpsSource.Visible = false; // always hide the GPS source button
            btnSetAverage.MakeMultiLine();
            btnSetGps.MakeMultiLine();
            ((ComboBox)cbUtm).Items.Clear();
            ((ComboBox)cbUtm).Items.Add(string.Empty);
            ((ComboBox)cbUtm).Items.Add("7");
            ((ComboBox)cbUtm).Items.Add("8");
            ((ComboBox)cbUtm).Items.Add("9");
            ((ComboBox)cbUtm).Items.Add("10");
            ((ComboBox)cbUtm).Items.Add("11");
            ((ComboBox)cbUtm).Items.Add("12");

            // The combo now holds an empty entry, which maps to a null DataUtm, and zones 7 to 12;
            // it is filled before binding so the bound value can match an item.
            SetupBinding();
            SelectGpsSource();
        }

        /// <summary>
        /// Northing and easting are bound through a BindingSource over this form, while elevation
        /// and UTM are bound to the form itself; the property each control uses comes from
        /// SetMetadata.
        /// </summary>
        public void SetupBinding()
        {
            var bindingSource = new BindingSource { DataSource = this };
            tbNorthing.Bind(bindingSource);
            tbEasting.Bind(bindingSource);
            tbElevation.Bind(this);
            cbUtm.Bind(this);
        }

        protected override void SetMetadata()
        {
            // Property names are plain strings and must match this class's property names exactly,
            // so renaming a property silently unlinks its control.
            tbEasting.SetMetadata(new ControlMetadata { Property = "DataEasting" });
            tbElevation.SetMetadata(new ControlMetadata { Property = "DataElevation" });
            tbNorthing.SetMetadata(new ControlMetadata { Property = "DataNorthing" });
            cbUtm.SetMetadata(new ControlMetadata { Property = "DataUtm" });
        }

        /// <summary>
        /// Detaches the handler and drops the source, so no further refresh is queued against the
        /// closing form and IsGpsActive becomes false.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_gpsDevice != null)
            {
                _gpsDevice.CloseGps();
                _gpsDevice.UpdateDataHandler = null;
                _gpsDevice = null;
            }

            base.OnClosing(e);
        }

        public void SetSource()
        {
            // as this dialog is only capable of showing a GPS on a phone, and this dialog can be launched from the
            // desktop without gps, then we must check for NO GPS...
            if (!IsGpsActive)
                SwitchNoGps();

            // Runs in every case, so the dialog always ends on the internal source; when GPS is
            // inactive, a disabled source is opened first and then replaced.
            SwitchInternalGps();
        }

        public void SelectGpsSource()
        {
            // Clears the current values before choosing, so readings from a previous source are
            // not shown.
            ClearGpsCoordinates();

            if (!_enableGps)
            {
                SwitchNoGps();
            }
            else if (_IsGpsInternalSource)
            {
                SwitchInternalGps();
            }
            else
            {
                SwitchExternalGps(GpsExternalInfo);
            }

            RefreshGpsUi();
        }

        private void SwitchExternalGps(BluetoothDeviceInfo deviceInfo)
        {
            // Uses whatever device info is in the static GpsExternalInfo, which may be null.
            SwitchToGps(new GpsExternalSource { PeerDeviceInfo = deviceInfo });
        }

        private void SwitchToGps(ISelectGpsSource newSource)
        {
            // Cleanup of existing sources
            if (_gpsDevice != null)
            {
                // The old source is only detached here, not closed; btnGpsSource_Click closes it
                // before switching.
                _gpsDevice.UpdateDataHandler = null;
            }

            _gpsDevice = newSource;
            // The handler is attached before OpenGps, so updates raised while opening still reach
            // ProcessResult.
            _gpsDevice.UpdateDataHandler = ProcessResult;
            _gpsDevice.OpenGps();
            RefreshSourceGui();
        }

        private void SwitchNoGps()
        {
            SwitchToGps(new GpsDisabledSource());
        }

        private void SwitchInternalGps()
        {
            SwitchToGps(new GpsInternalSource());
        }

        private void RefreshSourceGui()
        {
            // Shows "GPS Source: NONE" when no source is open, otherwise the source's own
            // GpsSource text.
            btnGpsSource.Text = String.Format("GPS Source: {0}",
                                              _gpsDevice == null
                                                  ? "NONE"
                                                  : _gpsDevice.GpsSource);
        }

        /// <summary>
        /// Three states: disabled (red text and cleared values), no position or an invalid
        /// satellite count (red "Waiting for signal..." and cleared values), or a valid fix (black
        /// text with the time, or NA when the time equals one fixed timestamp).
        /// </summary>
        private void RefreshTimeGui()
        {
            // user/program had unchecked gps so there is no device to check
            if (!IsGpsActive || !_enableGps)
            {
                lblTime.Text = "GPS is disabled...";
                lblTime.ForeColor = System.Drawing.Color.Red;

                ClearGpsCoordinates();
                return;
            }

            if (_gpsDevice.Position == null || !_gpsDevice.Position.SatellitesInViewCountValid)
            {
                lblTime.Text = "Waiting for signal...";
                lblTime.ForeColor = System.Drawing.Color.Red;

                ClearGpsCoordinates();
            }
            else
            {
                lblTime.ForeColor = System.Drawing.Color.Black;
                if (_gpsTime.CompareTo(new DateTime(2001, 1, 1, 12, 0, 0)) == 0)
                {
                    lblTime.Text = _NOT_AVAILABLE_TEXT;
                }
                else
                {
                    lblTime.Text = _gpsTime.ToString();
                }
            }
        }

        private void RefreshGpsUi()
        {
            // The early states are set first and refined at the end once the northing and easting
            // are known.
            btnSetGps.Enabled = _enableGps && _gpsDevice.Position != null;
            btnGpsSource.Enabled = _enableGps;
            RefreshSourceGui();
            RefreshTimeGui();

            // With no position, only the source and time labels above are updated.
            if (_gpsDevice.Position == null || !_enableGps)
                return;

            if (_gpsDevice.Position.SatellitesInViewCountValid)
                GpsSatteliteCount = _gpsDevice.Position.SatellitesInViewCount;
            else
                GpsSatteliteCount = 0;

            // the lat/long must be valid for us to do ANYTHING...
            if (_gpsDevice.Position.LatitudeValid && _gpsDevice.Position.LongitudeValid)
            {
                // Saved before GpsTime is overwritten, so the difference below compares this
                // reading with the previous one.
                _prevGpsTime = GpsTime;
                if (_gpsDevice.Position.TimeValid)
                    GpsTime = _gpsDevice.Position.Time;

                // Uses the seconds part of the difference: a reading 2 s after the last gives 2
                // and is processed, while the same time gives 0 and is skipped.
                if (_gpsDevice.Position.TimeValid && ((GpsTime - _prevGpsTime).Seconds >= 1))
                {
                    // Update elevation
                    if (_gpsDevice.Position.SeaLevelAltitudeValid)
                    {
                        // Counted before AverageElevation so the running mean divides by the new
                        // total.
                        _elevationReadingCount++;
                        // Rounds by adding 0.5 and truncating, so 123.6 becomes 124 and -3.6
                        // becomes -3.
                        GpsElevation = (int)(short)(_gpsDevice.Position.SeaLevelAltitude + 0.5d);
                        AverageElevation = GpsElevation;
                        _lblAverage.Text = string.Format("Average({0})", _elevationReadingCount);
                    }

                    // Update pdop
                    if (_gpsDevice.Position.PositionDilutionOfPrecisionValid)
                        GpsPdop = _gpsDevice.Position.PositionDilutionOfPrecision;

                    // Update hdop
                    if (_gpsDevice.Position.HorizontalDilutionOfPrecisionValid)
                        GpsHdop = _gpsDevice.Position.HorizontalDilutionOfPrecision;

                    // Update northing and easting unless latitude is zero.
                    if (!_gpsDevice.Position.Latitude.EqualsZero())
                    {
                        // Only fixes that pass the zero-latitude check feed the lat/long, UTM and
                        // average values.
                        _readingCount++;
                        GpsLatitude = (float)_gpsDevice.Position.Latitude;
                        AverageLatitude = GpsLatitude;
                        GpsLongitude = (float)_gpsDevice.Position.Longitude;
                        AverageLongitude = GpsLongitude;

                        // Convert to UTM
                        _latLongUtm.ToUTM(float.Parse(GpsLatitude.ToString()), float.Parse(GpsLongitude.ToString()));
                        // The projected Y and X are rounded the same way, so a Y of 5432100.6
                        // becomes a northing of 5432101.
                        GpsNorthing = (int)(_latLongUtm.Y + .5);
                        AverageNorthing = GpsNorthing;
                        GpsEasting = (int)(_latLongUtm.X + .5);
                        AverageEasting = GpsEasting;
                        GpsUtm = (int)(_latLongUtm.Zone);
                        AverageUtm = GpsUtm;
                        btnSetGps.Enabled = true;
                        btnSetAverage.Enabled = true;
                    }
                    else
                    {
                        // The last northing and easting are kept, so the final check below still
                        // decides whether copying the current fix is allowed.
                        GpsLatitude = GpsLongitude = null;
                        btnSetGps.Enabled = false;
                    }
                }
            }
            else
                ClearGpsCoordinates();

            // Overrides the earlier enable settings: copying the current fix needs a northing and
            // an easting, whatever happened above.
            btnSetGps.Enabled = _enableGps && GpsNorthing != null && GpsEasting != null;
        }

        /// <summary>
        /// Nulls the averages so the next reading seeds them directly; the "Average(n)" heading
        /// keeps its old count until the next elevation reading.
        /// </summary>
        private void ClearAverageCoordinates()
        {
            btnSetAverage.Enabled = false;
            // The shown Average* setters ignore null, so the fields are reset directly.
            _avgLongitude = _avgEasting = _avgNorthing = _avgLatitude = null;
            _avgElevation = null;
            _avgUtm = null;
            _readingCount = _elevationReadingCount = 0;
            _averageElevation.Text = _averageEasting.Text = _averageNorthing.Text = _averageUtm.Text = _NOT_AVAILABLE_TEXT;
        }

        /// <summary>
        /// Clears only the current fix, the DOP values and the satellite count; elevation, UTM and
        /// the averages stay, but both copy buttons are disabled until a usable reading re-enables
        /// them.
        /// </summary>
        private void ClearGpsCoordinates()
        {
            btnSetAverage.Enabled = btnSetGps.Enabled = false;
            GpsNorthing = GpsEasting = null;
            GpsLatitude = GpsLongitude = null;
            GpsHdop = GpsPdop = null;
            GpsSatteliteCount = 0;
        }

        public void ProcessResult(object sender, EventArgs args)
        {
            // BeginInvoke queues the refresh on the form's UI thread, whichever thread raised the
            // update.
            BeginInvoke(new Action(RefreshGpsUi));
        }

        /// <summary>
        /// Only updates the TEXTBOXES on the UI, no the datasources (which are core internally),
        /// so the data is completely capable of being updated if the user escapes form the dialog.
        /// </summary>
        private void SetControlText()
        {
            // Update text as single source of truth without relying on the bindings
            UtmString = DataUtm != null ? DataUtm.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            // Writing the text directly makes the controls show the new values at once instead of
            // waiting for the bindings.
            cbUtm.Text = UtmString;
            // A null value formats as an empty string, leaving the box blank.
            tbEasting.Text = DataEasting.ToString();
            tbElevation.Text = DataElevation.ToString();
            tbNorthing.Text = DataNorthing.ToString();
        }
        #endregion

        #region UI Event Handlers

        private void btnSetGps_Click(object sender, EventArgs e)
        {
            // Requires a current lat/long; elevation may still be copied as null if no valid
            // altitude was read.
            if (GpsLatitude != null && GpsLongitude != null)
            {
                DataNorthing = GpsNorthing;
                DataEasting = GpsEasting;
                DataElevation = GpsElevation;
                DataUtm = GpsUtm;
                DataLatitude = GpsLatitude.Value;
                DataLongitude = GpsLongitude.Value;
                SetControlText();
            }
        }

        private void btnSetAverage_Click(object sender, EventArgs e)
        {
            if (AverageLatitude != null && AverageLongitude != null)
            {
                // Math.Round rounds halves to even, so 5432100.5 becomes 5432100 and 5432101.5
                // becomes 5432102.
                DataNorthing = AverageNorthing == null ? (float?)null : (float)Math.Round(AverageNorthing.Value);
                DataEasting = AverageEasting == null ? (float?)null : (float)Math.Round(AverageEasting.Value);
                // The elevation average is already whole, so this rounding leaves it unchanged.
                DataElevation = AverageElevation == null ? (int?)null : (int)Math.Round((double)AverageElevation.Value);
                DataUtm = AverageUtm;
                DataLatitude = AverageLatitude.Value;
                DataLongitude = AverageLongitude.Value;
                SetControlText();
            }

        }

        private void btnGpsSource_Click(object sender, EventArgs e)
        {
            // Each press closes the source in use and opens the next one: internal, Bluetooth (the
            // external device last chosen), no GPS, internal again. The choice of internal or
            // Bluetooth is kept for the next opening of the dialog.
            _gpsDevice.CloseGps();
            if (_gpsDevice is GpsInternalSource)
            {
                _IsGpsInternalSource = false;
                SwitchExternalGps(GpsExternalInfo);
            }
            else if (_gpsDevice is GpsExternalSource)
            {
                SwitchNoGps();
            }
            else
            {
                _IsGpsInternalSource = true;
                SwitchInternalGps();
            }
            // Refreshes once at once, so the labels reflect the new source before its first update
            // arrives.
            RefreshGpsUi();
        }

        private void GpsDialog_KeyUp(object sender, KeyEventArgs e)
        {
            // A key already handled elsewhere is ignored.
            if (e.Handled)
                return;

            // Marked handled up front and reset only for keys not listed, so quote, Enter and
            // semicolon are consumed.
            e.Handled = true;
            switch (e.KeyValue)
            {
                case ((int)Keys.OemQuotes):
                    btnGpsSource_Click(null, null);
                    break;
                case ((int)Keys.Return):
                    btnSetGps_Click(null, null);
                    break;
                case ((int)Keys.OemSemicolon):
                    btnSetAverage_Click(null, null);
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        /// <summary>
        /// F2 cycles the source like the hidden button; each of these overrides returns true after
        /// acting.
        /// </summary>
        protected override bool OnF2()
        {
            btnGpsSource_Click(null, null);
            return true;
        }

        protected override bool OnF3()
        {
            // Matches the "Reset Avg F3" label: averaging starts over from the next reading.
            ClearAverageCoordinates();
            return true;
        }

        protected override bool OnF5()
        {
            btnSetGps_Click(null, null);
            return true;
        }

        protected override bool OnF6()
        {
            btnSetAverage_Click(null, null);
            return true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container; the GPS source is released in OnClosing, not here.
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
        /// Lays out a 320 by 240 borderless form; the copy-average button starts disabled, and the
        /// current and average labels start as NA.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGpsSource = new System.Windows.Forms.Button();
            this.btnSetGps = new System.Windows.Forms.Button();
            this.btnSetAverage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbUtm = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this.tbNorthing = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.tbEasting = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.tbElevation = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblNorthing = new System.Windows.Forms.Label();
            this._lblEasting = new System.Windows.Forms.Label();
            this._lblElevation = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSattelites = new System.Windows.Forms.Label();
            this._lblCurrent = new System.Windows.Forms.Label();
            this._lblAverage = new System.Windows.Forms.Label();
            this._currentNorthing = new System.Windows.Forms.Label();
            this._currentEasting = new System.Windows.Forms.Label();
            this._currentElevation = new System.Windows.Forms.Label();
            this._currentUtm = new System.Windows.Forms.Label();
            this._averageNorthing = new System.Windows.Forms.Label();
            this._averageEasting = new System.Windows.Forms.Label();
            this._averageElevation = new System.Windows.Forms.Label();
            this._averageUtm = new System.Windows.Forms.Label();
            this.lblHdop = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPdop = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this._lblUtm = new System.Windows.Forms.Label();
            this._lblResetAvg = new System.Windows.Forms.Label();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.SuspendLayout();
            // 
            // _lblResetAvg
            // 
            this._lblResetAvg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblResetAvg.Location = new System.Drawing.Point(180, 194);
            this._lblResetAvg.Name = "_lblResetAvg";
            this._lblResetAvg.Size = new System.Drawing.Size(100, 17);
            this._lblResetAvg.Text = "Reset Avg F3";
            this._lblResetAvg.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnGpsSource
            // 
            this.btnGpsSource.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnGpsSource.Location = new System.Drawing.Point(21, 194);
            this.btnGpsSource.Name = "btnGpsSource";
            this.btnGpsSource.Size = new System.Drawing.Size(153, 33);
            this.btnGpsSource.TabIndex = 5;
            this.btnGpsSource.Text = "F2 GPS Source";
            this.btnGpsSource.Click += new System.EventHandler(this.btnGpsSource_Click);
            // 
            // btnSetGps
            // 
            this.btnSetGps.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnSetGps.Location = new System.Drawing.Point(197, 97);
            this.btnSetGps.Name = "btnSetGps";
            this.btnSetGps.Size = new System.Drawing.Size(54, 47);
            this.btnSetGps.TabIndex = 0;
            this.btnSetGps.Text = "Copy Cur. F5";
            this.btnSetGps.Click += new System.EventHandler(this.btnSetGps_Click);
            // 
            // btnSetAverage
            // 
            this.btnSetAverage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnSetAverage.Location = new System.Drawing.Point(197, 141);
            this.btnSetAverage.Name = "btnSetAverage";
            this.btnSetAverage.Size = new System.Drawing.Size(54, 47);
            this.btnSetAverage.TabIndex = 0;
            this.btnSetAverage.Text = "Copy Avg. F6";
            this.btnSetAverage.Enabled = false;
            this.btnSetAverage.Click += new System.EventHandler(this.btnSetAverage_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 17);
            this.label1.Text = "Satellites";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbUtm
            // 
            this.cbUtm.Location = new System.Drawing.Point(255, 96);
            this.cbUtm.Name = "cbUtm";
            this.cbUtm.Size = new System.Drawing.Size(47, 22);
            this.cbUtm.TabIndex = 1;
            // 
            // tbNorthing
            // 
            this.tbNorthing.Location = new System.Drawing.Point(255, 142);
            this.tbNorthing.MaxLength = 7;
            this.tbNorthing.Name = "tbNorthing";
            this.tbNorthing.Size = new System.Drawing.Size(61, 21);
            this.tbNorthing.TabIndex = 3;
            // 
            // tbEasting
            // 
            this.tbEasting.Location = new System.Drawing.Point(255, 117);
            this.tbEasting.MaxLength = 6;
            this.tbEasting.Name = "tbEasting";
            this.tbEasting.Size = new System.Drawing.Size(61, 21);
            this.tbEasting.TabIndex = 2;
            // 
            // tbElevation
            // 
            this.tbElevation.Location = new System.Drawing.Point(255, 168);
            this.tbElevation.MaxLength = 5;
            this.tbElevation.Name = "tbElevation";
            this.tbElevation.Size = new System.Drawing.Size(48, 21);
            this.tbElevation.TabIndex = 4;
            // 
            // _lblNorthing
            // 
            this._lblNorthing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblNorthing.Location = new System.Drawing.Point(-12, 146);
            this._lblNorthing.Name = "_lblNorthing";
            this._lblNorthing.Size = new System.Drawing.Size(75, 17);
            this._lblNorthing.Text = "Northing:";
            this._lblNorthing.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblEasting
            // 
            this._lblEasting.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblEasting.Location = new System.Drawing.Point(-12, 119);
            this._lblEasting.Name = "_lblEasting";
            this._lblEasting.Size = new System.Drawing.Size(75, 17);
            this._lblEasting.Text = "Easting:";
            this._lblEasting.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblElevation
            // 
            this._lblElevation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblElevation.Location = new System.Drawing.Point(-12, 170);
            this._lblElevation.Name = "_lblElevation";
            this._lblElevation.Size = new System.Drawing.Size(75, 17);
            this._lblElevation.Text = "Elevation:";
            this._lblElevation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 17);
            this.label7.Text = "Update Time:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSattelites
            // 
            this.lblSattelites.Location = new System.Drawing.Point(37, 61);
            this.lblSattelites.Name = "lblSattelites";
            this.lblSattelites.Size = new System.Drawing.Size(48, 17);
            this.lblSattelites.Text = "sats#";
            this.lblSattelites.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblCurrent
            // 
            this._lblCurrent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblCurrent.Location = new System.Drawing.Point(65, 78);
            this._lblCurrent.Name = "_lblCurrent";
            this._lblCurrent.Size = new System.Drawing.Size(60, 17);
            this._lblCurrent.Text = "Current";
            this._lblCurrent.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _currentUtm
            // 
            this._currentUtm.Location = new System.Drawing.Point(65, 97);
            this._currentUtm.Name = "_currentUtm";
            this._currentUtm.Size = new System.Drawing.Size(60, 17);
            this._currentUtm.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _currentNorthing
            // 
            this._currentNorthing.Location = new System.Drawing.Point(65, 146);
            this._currentNorthing.Name = "lblNorthing";
            this._currentNorthing.Size = new System.Drawing.Size(60, 17);
            this._currentNorthing.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _currentEasting
            // 
            this._currentEasting.Location = new System.Drawing.Point(65, 119);
            this._currentEasting.Name = "_currentEasting";
            this._currentEasting.Size = new System.Drawing.Size(60, 17);
            this._currentEasting.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _currentElevation
            // 
            this._currentElevation.Location = new System.Drawing.Point(65, 170);
            this._currentElevation.Name = "_currentElevation";
            this._currentElevation.Size = new System.Drawing.Size(60, 17);
            this._currentElevation.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _lblAverage
            // 
            this._lblAverage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblAverage.Location = new System.Drawing.Point(130, 78);
            this._lblAverage.Name = "_lblAverage";
            this._lblAverage.Size = new System.Drawing.Size(100, 17);
            this._lblAverage.Text = "Average";
            this._lblAverage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _averageUtm
            // 
            this._averageUtm.Location = new System.Drawing.Point(130, 97);
            this._averageUtm.Name = "_averageUtm";
            this._averageUtm.Size = new System.Drawing.Size(60, 17);
            this._averageUtm.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _averageNorthing
            // 
            this._averageNorthing.Location = new System.Drawing.Point(130, 146);
            this._averageNorthing.Name = "_averageNorthing";
            this._averageNorthing.Size = new System.Drawing.Size(60, 17);
            this._averageNorthing.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _averageEasting
            // 
            this._averageEasting.Location = new System.Drawing.Point(130, 119);
            this._averageEasting.Name = "_averageEasting";
            this._averageEasting.Size = new System.Drawing.Size(60, 17);
            this._averageEasting.Text = _NOT_AVAILABLE_TEXT;
            // 
            // _averageElevation
            // 
            this._averageElevation.Location = new System.Drawing.Point(130, 170);
            this._averageElevation.Name = "_averageElevation";
            this._averageElevation.Size = new System.Drawing.Size(60, 17);
            this._averageElevation.Text = _NOT_AVAILABLE_TEXT;
            // 
            // lblHdop
            // 
            this.lblHdop.Location = new System.Drawing.Point(112, 61);
            this.lblHdop.Name = "lblHdop";
            this.lblHdop.Size = new System.Drawing.Size(70, 17);
            this.lblHdop.Text = "hdop#";
            this.lblHdop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(117, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 17);
            this.label9.Text = "HDOP";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPdop
            // 
            this.lblPdop.Location = new System.Drawing.Point(226, 61);
            this.lblPdop.Name = "lblPdop";
            this.lblPdop.Size = new System.Drawing.Size(47, 17);
            this.lblPdop.Text = "pdop#";
            this.lblPdop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(218, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 17);
            this.label11.Text = "PDOP";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(101, 20);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(125, 17);
            this.lblTime.Text = "last gps read time";
            // 
            // _lblUtm
            // 
            this._lblUtm.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblUtm.Location = new System.Drawing.Point(-12, 97);
            this._lblUtm.Name = "_lblUtm";
            this._lblUtm.Size = new System.Drawing.Size(75, 17);
            this._lblUtm.Text = "UTM:";
            this._lblUtm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(320, 18);
            this._lblToolTip.Text = "This is the toolTip";
            // 
            // DlgGps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.ControlBox = false;
            this.Controls.Add(this._lblUtm);
            this.Controls.Add(this.lblPdop);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblHdop);
            this.Controls.Add(this.label9);
            this.Controls.Add(this._lblCurrent);
            this.Controls.Add(this._currentUtm);
            this.Controls.Add(this._currentElevation);
            this.Controls.Add(this._currentEasting);
            this.Controls.Add(this._currentNorthing);
            this.Controls.Add(this._lblAverage);
            this.Controls.Add(this._lblResetAvg);
            this.Controls.Add(this._averageUtm);
            this.Controls.Add(this._averageElevation);
            this.Controls.Add(this._averageEasting);
            this.Controls.Add(this._averageNorthing);
            this.Controls.Add(this.lblSattelites);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._lblElevation);
            this.Controls.Add(this._lblEasting);
            this.Controls.Add(this._lblNorthing);
            this.Controls.Add(this.tbElevation);
            this.Controls.Add(this.tbEasting);
            this.Controls.Add(this.tbNorthing);
            this.Controls.Add(this.cbUtm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSetGps);
            this.Controls.Add(this.btnSetAverage);
            this.Controls.Add(this.btnGpsSource);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this.lblTime);
            this.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "DlgGps";
            this.Text = "GpsDialog";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
