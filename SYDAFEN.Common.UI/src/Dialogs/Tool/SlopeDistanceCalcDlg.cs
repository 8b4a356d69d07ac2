/*
 * Runs a two-row calculator dialog that turns typed values into distances. On each TextChanged, a
 * row parses its two text boxes, calls Calculations to get a horizontal distance or a slope
 * distance, stores the result in one shared SlopeHorizontalDistance object and shows it in that
 * row's result label. OnLoad prepares the dialog in a fixed order: it hides the lower row when the
 * horizontal-only flag is set, runs the base load, creates the result object, and only then
 * attaches the handlers and bindings. As a result, these handlers cannot run before the object
 * they write into exists. SetMetadata copies entries from SlopeDistanceCalcViewMetadata onto the
 * labels and boxes of both rows. Blank or unparsable input makes a handler skip the recompute
 * instead of failing.
 */
using System;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Metadata.Tools;
using SYDAFEN.Common.UI.Panels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Utility;
using SYDAFEN.Common.Domain.Core;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Dialog that fills the shared distance result from two input pairs: slope distance and slope
    /// percent give horizontal distance, and horizontal distance and slope percent give slope
    /// distance. Value hands back that result object.
    /// </summary>
    public class SlopeDistanceCalcDlg : MetadataDialog
    {
        /// <summary>
        /// When true, only the horizontal-distance row is shown and wired up. The slope-distance
        /// controls stay hidden and get no handlers.
        /// </summary>
        readonly bool _onlyHorizontalCalculation;
        /// <summary>
        /// The result object written by both rows' handlers and used as the binding source. It is
        /// created in OnLoad, so it is null before the form loads.
        /// </summary>
        SlopeHorizontalDistance _data;

        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These result labels have their Text set directly by the change handlers, and they are
        /// also bound to the result object in OnLoad.
        /// </summary>
        MetadataLabel _lblHorizontalDistance;
        MetadataLabel _lblHorizontalDistancePrefix;
        MetadataLabel _lblHorizontalDistanceSlopeDistance;
        MetadataLabel _lblHorizontalDistanceSlopePercent;
        MetadataLabel _lblHorizontalDistanceSuffix;
        MetadataLabel _lblSlopeDistance;
        MetadataLabel _lblSlopeDistanceHorizontalDistance;
        MetadataLabel _lblSlopeDistancePrefix;
        MetadataLabel _lblSlopeDistanceSlopePercent;
        MetadataLabel _lblSlopeDistanceSuffix;
        ToolTipLabel _lblTooltip;
        BasePanel _panel;
        MetadataTextBox _tbHorizontalDistanceSlopeDistance;
        MetadataTextBox _tbHorizontalDistanceSlopePercent;
        MetadataTextBox _tbSlopeDistanceHorizontalDistance;
        MetadataTextBox _tbSlopeDistanceSlopePercent;

        /// <summary>
        /// Parameterless constructor builds the controls directly. The dependency constructors
        /// leave that to Initialize.
        /// </summary>
        public SlopeDistanceCalcDlg()
        {
            // This path never sets _onlyHorizontalCalculation, so it stays false and both rows are
            // shown. IsReadOnly keeps whatever the base gives it.
            InitializeComponent();
        }

        /// <summary>
        /// Has no mode flag, so the dialog always shows both the horizontal and the slope-distance
        /// rows.
        /// </summary>
        public SlopeDistanceCalcDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                                    IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                                    bool isReadOnly) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _onlyHorizontalCalculation = false;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Passing onlyHorizontalCalculation as true makes OnLoad hide the lower row, shrink the
        /// form and skip wiring OnSlopeDistanceChange.
        /// </summary>
        public SlopeDistanceCalcDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                                    IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                                    bool onlyHorizontalCalculation, bool isReadOnly) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _onlyHorizontalCalculation = onlyHorizontalCalculation;
            IsReadOnly = isReadOnly;
        }

        #region Properties

        /// <summary>
        /// Parsed slope-distance input for the horizontal calculation. Empty or unparsable text
        /// yields null rather than throwing, so a half-typed entry such as "1." just leaves the
        /// result unchanged.
        /// </summary>
        float? HorizontalDistanceSlopeDistance
        {
            get
            {
                float? value = null;

                // A single space passes this check but then fails to parse, so it also reads as
                // null.
                if (!string.IsNullOrEmpty(_tbHorizontalDistanceSlopeDistance.Text))
                    try
                    {
                        // float.Parse without a culture argument uses the current culture's
                        // decimal separator. The result labels, by contrast, are formatted with
                        // the invariant culture.
                        value = float.Parse(_tbHorizontalDistanceSlopeDistance.Text);
                    }
                    catch { }

                return value;
            }
        }

        /// <summary>
        /// Slope percent parsed as a whole number. Text with a decimal point such as "12.5" fails
        /// int.Parse and reads as null.
        /// </summary>
        int? HorizontalDistanceSlopePercent
        {
            get
            {
                int? value = null;

                if (!string.IsNullOrEmpty(_tbHorizontalDistanceSlopePercent.Text))
                    try
                    {
                        value = int.Parse(_tbHorizontalDistanceSlopePercent.Text);
                    }
                    catch { }

                return value;
            }
        }

        /// <summary>
        /// Lower-row horizontal-distance input. It follows the same rules as
        /// HorizontalDistanceSlopeDistance: empty or unparsable text gives null.
        /// </summary>
        float? SlopeDistanceHorizontalDistance
        {
            get
            {
                float? value = null;

                if (!string.IsNullOrEmpty(_tbSlopeDistanceHorizontalDistance.Text))
                    try
                    {
                        value = float.Parse(_tbSlopeDistanceHorizontalDistance.Text);
                    }
                    catch { }

                return value;
            }
        }

        /// <summary>
        /// Lower-row slope percent, parsed as a whole number. A value beyond int range, such as
        /// "3000000000" (above 2147483647), throws OverflowException inside the try. That exception
        /// is swallowed, so the value reads as null. Negative text such as "-5" parses normally.
        /// </summary>
        int? SlopeDistanceSlopePercent
        {
            get
            {
                int? value = null;

                if (!string.IsNullOrEmpty(_tbSlopeDistanceSlopePercent.Text))
                    try
                    {
                        value = int.Parse(_tbSlopeDistanceSlopePercent.Text);
                    }
                    catch { }

                return value;
            }
        }

        /// <summary>
        /// Returns the same object the handlers update. It is null until OnLoad has run.
        /// </summary>
        public override object Value => _data;

        #endregion

        #region Methods

        protected override void Initialize()
        {
            // The controls are built before base.Initialize runs, so whatever the base does with
            // this dialog's controls finds them already created.
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Recomputes only when both inputs parse. If either is blank or invalid, the previous
        /// result and label text are left as they were.
        /// </summary>
        void OnHorizontalDistanceChange(object sender, EventArgs e)
        {
            // Each property read parses the box text again, so both values are parsed once for
            // this check and once more for the call below.
            if (HorizontalDistanceSlopeDistance != null && HorizontalDistanceSlopePercent != null)
            {
                // The slope percent is passed first and the slope distance second.
                // Calculations.SlopeDistance below takes the same order.
                _data.HorizontalDistance = Calculations.HorizontalDistance(HorizontalDistanceSlopePercent.Value, HorizontalDistanceSlopeDistance.Value);

                // Formatted with the invariant culture, so the label always uses a period as the
                // decimal separator whatever the machine's regional settings are.
                _lblHorizontalDistance.Text = _data.HorizontalDistance.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                _lblHorizontalDistance.ShowFormattedString();
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Hides the separator panel and the whole slope-distance row in horizontal-only mode.
            _tbSlopeDistanceHorizontalDistance.Visible = _tbSlopeDistanceSlopePercent.Visible = _panel.Visible = !_onlyHorizontalCalculation;
            _lblSlopeDistanceHorizontalDistance.Visible = _lblSlopeDistanceSlopePercent.Visible = _lblSlopeDistancePrefix.Visible = !_onlyHorizontalCalculation;
            _lblSlopeDistance.Visible = _lblSlopeDistanceSuffix.Visible = _tbSlopeDistanceHorizontalDistance.Visible = _tbSlopeDistanceSlopePercent.Visible = !_onlyHorizontalCalculation;

            // With the lower row hidden, the form is shrunk to 20 pixels below the separator. For
            // example, with the panel at 133 and 2 tall, the height becomes 155.
            if (_onlyHorizontalCalculation)
                Size = new System.Drawing.Size(Size.Width, _panel.Bottom + 20);

            // Runs after the visibility and size changes but before the result object and the
            // TextChanged handlers exist. Any text change raised during the base load therefore
            // triggers no recompute.
            base.OnLoad(sender, e);

            // The result object is created before the TextChanged handlers are attached, because
            // the handlers write into it.
            _data = new SlopeHorizontalDistance();

            // Both boxes share one handler, so editing either box re-reads both before
            // recomputing.
            _tbHorizontalDistanceSlopeDistance.TextChanged += OnHorizontalDistanceChange;
            _tbHorizontalDistanceSlopePercent.TextChanged += OnHorizontalDistanceChange;

            // Both result labels bind to the same data object, so one result instance holds both
            // distances.
            var bs = new BindingSource { DataSource = _data };

            // The horizontal label is always bound, even in horizontal-only mode.
            _lblHorizontalDistance.Bind(bs);

            // The slope-distance handlers and binding are attached only when that row is visible.
            if (!_onlyHorizontalCalculation)
            {
                // These are attached only in full mode, so in horizontal-only mode typing into the
                // hidden boxes could not reach _data.SlopeDistance.
                _tbSlopeDistanceHorizontalDistance.TextChanged += OnSlopeDistanceChange;
                _tbSlopeDistanceSlopePercent.TextChanged += OnSlopeDistanceChange;

                _lblSlopeDistance.Bind(bs);
            }
        }

        /// <summary>
        /// Mirror of OnHorizontalDistanceChange for the lower row. It needs both the horizontal
        /// distance and the slope percent to parse.
        /// </summary>
        void OnSlopeDistanceChange(object sender, EventArgs e)
        {
            if (SlopeDistanceHorizontalDistance != null && SlopeDistanceSlopePercent != null)
            {
                // Only SlopeDistance is written here, so the horizontal value already held in
                // _data stays as the upper row last set it.
                _data.SlopeDistance = Calculations.SlopeDistance(SlopeDistanceSlopePercent.Value, SlopeDistanceHorizontalDistance.Value);

                _lblSlopeDistance.Text = _data.SlopeDistance.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                _lblSlopeDistance.ShowFormattedString();
            }
        }

        /// <summary>
        /// Casts the base metadata to SlopeDistanceCalcViewMetadata. Any other metadata type makes
        /// the cast throw.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // _Metadata is read only after base.SetMetadata has run.
            var m = (SlopeDistanceCalcViewMetadata)_Metadata;

            _lblHorizontalDistancePrefix.SetMetadata(m.HorizontalDistancePrefix);
            _lblHorizontalDistance.SetMetadata(m.HorizontalDistance);
            // Both rows use the shared OutputFieldSuffix metadata.
            _lblHorizontalDistanceSuffix.SetMetadata(m.OutputFieldSuffix);
         
            // The slope-row controls receive metadata even in horizontal-only mode, because this
            // method never checks the flag.
            _lblSlopeDistancePrefix.SetMetadata(m.SlopeDistancePrefix);
            _lblSlopeDistance.SetMetadata(m.SlopeDistance);
            _lblSlopeDistanceSuffix.SetMetadata(m.OutputFieldSuffix);
            _lblSlopeDistance.SetMetadata(m.SlopeDistance);

            // Each input box and its heading label get the same metadata entry.
            _tbHorizontalDistanceSlopeDistance.SetMetadata(m.HorizontalDistanceSlopeDistance);
            _lblHorizontalDistanceSlopeDistance.SetMetadata(m.HorizontalDistanceSlopeDistance);
            _tbHorizontalDistanceSlopePercent.SetMetadata(m.HorizontalDistanceSlopePercent);
            _lblHorizontalDistanceSlopePercent.SetMetadata(m.HorizontalDistanceSlopePercent);

            // The lower input boxes and their headings share entries, just as the upper ones do
            // above.
            _tbSlopeDistanceHorizontalDistance.SetMetadata(m.SlopeDistanceHorizontalDistance);
            _lblSlopeDistanceHorizontalDistance.SetMetadata(m.SlopeDistanceHorizontalDistance);
            _tbSlopeDistanceSlopePercent.SetMetadata(m.SlopeDistanceSlopePercent);
            _lblSlopeDistanceSlopePercent.SetMetadata(m.SlopeDistanceSlopePercent);
        }

        /// <summary>
        /// When disposing explicitly, any component container is released before the base dialog
        /// does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Lays out two stacked rows on a fixed-border 640 by 480 form with no control box. The
        /// upper row has headings near y=24 and inputs at y=74. It is followed by a 2-pixel black
        /// separator at y=133 and then the lower row, with headings at y=141 and inputs at y=188.
        /// Tab indexes 55 and 57 on the upper boxes and 62 and 63 on the lower ones send the tab
        /// order across the upper row first. The tooltip label spans the full 640-pixel width and
        /// is anchored to stretch with the form.
        /// </summary>
        void InitializeComponent()
        {
            _lblTooltip = new ToolTipLabel();
            _lblSlopeDistanceSuffix = new MetadataLabel();
            _lblHorizontalDistanceSuffix = new MetadataLabel();
            _panel = new BasePanel();
            _lblSlopeDistance = new MetadataLabel();
            _lblSlopeDistancePrefix = new MetadataLabel();
            _tbSlopeDistanceSlopePercent = new MetadataTextBox();
            _tbSlopeDistanceHorizontalDistance = new MetadataTextBox();
            _lblSlopeDistanceHorizontalDistance = new MetadataLabel();
            _lblSlopeDistanceSlopePercent = new MetadataLabel();
            _lblHorizontalDistance = new MetadataLabel();
            _lblHorizontalDistancePrefix = new MetadataLabel();
            _tbHorizontalDistanceSlopePercent = new MetadataTextBox();
            _tbHorizontalDistanceSlopeDistance = new MetadataTextBox();
            _lblHorizontalDistanceSlopeDistance = new MetadataLabel();
            _lblHorizontalDistanceSlopePercent = new MetadataLabel();
            SuspendLayout();
            //
            // _lblTooltip
            //
            _lblTooltip.BackColor = System.Drawing.Color.Black;
            _lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            _lblTooltip.ForeColor = System.Drawing.Color.White;
            _lblTooltip.Location = new System.Drawing.Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new System.Drawing.Size(640, 18);
            _lblTooltip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            //
            // _lblSlopeDistanceSuffix
            //
            _lblSlopeDistanceSuffix.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblSlopeDistanceSuffix.Location = new System.Drawing.Point(132, 188);
            _lblSlopeDistanceSuffix.Name = "_lblSlopeDistanceSuffix";
            _lblSlopeDistanceSuffix.Size = new System.Drawing.Size(42, 27);
            _lblSlopeDistanceSuffix.Text = ") from";
            //
            // _lblHorizontalDistanceSuffix
            //
            _lblHorizontalDistanceSuffix.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblHorizontalDistanceSuffix.Location = new System.Drawing.Point(132, 74);
            _lblHorizontalDistanceSuffix.Name = "_lblHorizontalDistanceSuffix";
            _lblHorizontalDistanceSuffix.Size = new System.Drawing.Size(42, 23);
            _lblHorizontalDistanceSuffix.Text = ") from";
            //
            // _panel
            //
            _panel.BackColor = System.Drawing.Color.Black;
            _panel.Location = new System.Drawing.Point(3, 133);
            _panel.Name = "_panel";
            _panel.Size = new System.Drawing.Size(339, 2);
            //
            // _lblSlopeDistance
            //
            _lblSlopeDistance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblSlopeDistance.Location = new System.Drawing.Point(84, 188);
            _lblSlopeDistance.Name = "_lblSlopeDistance";
            _lblSlopeDistance.Size = new System.Drawing.Size(42, 18);
            //
            // _lblSlopeDistancePrefix
            //
            _lblSlopeDistancePrefix.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblSlopeDistancePrefix.Location = new System.Drawing.Point(4, 188);
            _lblSlopeDistancePrefix.Name = "_lblSlopeDistancePrefix";
            _lblSlopeDistancePrefix.Size = new System.Drawing.Size(74, 27);
            _lblSlopeDistancePrefix.Text = "Slp Dist. (";
            _lblSlopeDistancePrefix.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // _tbSlopeDistanceSlopePercent
            //
            _tbSlopeDistanceSlopePercent.Location = new System.Drawing.Point(268, 188);
            _tbSlopeDistanceSlopePercent.Name = "_tbSlopeDistanceSlopePercent";
            _tbSlopeDistanceSlopePercent.Size = new System.Drawing.Size(41, 20);
            _tbSlopeDistanceSlopePercent.TabIndex = 63;
            _tbSlopeDistanceSlopePercent.Multiline = true;
            //
            // _tbSlopeDistanceHorizontalDistance
            //
            _tbSlopeDistanceHorizontalDistance.Location = new System.Drawing.Point(180, 188);
            _tbSlopeDistanceHorizontalDistance.Name = "_tbSlopeDistanceHorizontalDistance";
            _tbSlopeDistanceHorizontalDistance.Size = new System.Drawing.Size(54, 20);
            _tbSlopeDistanceHorizontalDistance.TabIndex = 62;
            _tbSlopeDistanceHorizontalDistance.Multiline = true;
            //
            // _lblSlopeDistanceHorizontalDistance
            //
            _lblSlopeDistanceHorizontalDistance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblSlopeDistanceHorizontalDistance.Location = new System.Drawing.Point(171, 141);
            _lblSlopeDistanceHorizontalDistance.Name = "_lblSlopeDistanceHorizontalDistance";
            _lblSlopeDistanceHorizontalDistance.Size = new System.Drawing.Size(77, 41);
            _lblSlopeDistanceHorizontalDistance.Text = "Horizontal Distance";
            _lblSlopeDistanceHorizontalDistance.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // _lblSlopeDistanceSlopePercent
            //
            _lblSlopeDistanceSlopePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblSlopeDistanceSlopePercent.Location = new System.Drawing.Point(258, 141);
            _lblSlopeDistanceSlopePercent.Name = "_lblSlopeDistanceSlopePercent";
            _lblSlopeDistanceSlopePercent.Size = new System.Drawing.Size(62, 23);
            _lblSlopeDistanceSlopePercent.Text = "Slope %";
            _lblSlopeDistanceSlopePercent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // _lblHorizontalDistance
            //
            _lblHorizontalDistance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblHorizontalDistance.Location = new System.Drawing.Point(84, 73);
            _lblHorizontalDistance.Name = "_lblHorizontalDistance";
            _lblHorizontalDistance.Size = new System.Drawing.Size(42, 21);
            //
            // _lblHorizontalDistancePrefix
            //
            _lblHorizontalDistancePrefix.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblHorizontalDistancePrefix.Location = new System.Drawing.Point(2, 74);
            _lblHorizontalDistancePrefix.Name = "_lblHorizontalDistancePrefix";
            _lblHorizontalDistancePrefix.Size = new System.Drawing.Size(76, 27);
            _lblHorizontalDistancePrefix.Text = "Horiz Dist (";
            _lblHorizontalDistancePrefix.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // _tbHorizontalDistanceSlopePercent
            //
            _tbHorizontalDistanceSlopePercent.Location = new System.Drawing.Point(259, 74);
            _tbHorizontalDistanceSlopePercent.Name = "_tbHorizontalDistanceSlopePercent";
            _tbHorizontalDistanceSlopePercent.Size = new System.Drawing.Size(41, 20);
            _tbHorizontalDistanceSlopePercent.TabIndex = 57;
            _tbHorizontalDistanceSlopePercent.Multiline = true;
            //
            // _tbHorizontalDistanceSlopeDistance
            //
            _tbHorizontalDistanceSlopeDistance.Location = new System.Drawing.Point(174, 74);
            _tbHorizontalDistanceSlopeDistance.Name = "_tbHorizontalDistanceSlopeDistance";
            _tbHorizontalDistanceSlopeDistance.Size = new System.Drawing.Size(66, 20);
            _tbHorizontalDistanceSlopeDistance.TabIndex = 55;
            _tbHorizontalDistanceSlopeDistance.Multiline = true;
            //
            // _lblHorizontalDistanceSlopeDistance
            //
            _lblHorizontalDistanceSlopeDistance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblHorizontalDistanceSlopeDistance.Location = new System.Drawing.Point(171, 25);
            _lblHorizontalDistanceSlopeDistance.Name = "_lblHorizontalDistanceSlopeDistance";
            _lblHorizontalDistanceSlopeDistance.Size = new System.Drawing.Size(71, 34);
            _lblHorizontalDistanceSlopeDistance.Text = "Slope Distance";
            _lblHorizontalDistanceSlopeDistance.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // _lblHorizontalDistanceSlopePercent
            //
            _lblHorizontalDistanceSlopePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblHorizontalDistanceSlopePercent.Location = new System.Drawing.Point(250, 24);
            _lblHorizontalDistanceSlopePercent.Name = "_lblHorizontalDistanceSlopePercent";
            _lblHorizontalDistanceSlopePercent.Size = new System.Drawing.Size(62, 22);
            _lblHorizontalDistanceSlopePercent.Text = "Slope %";
            _lblHorizontalDistanceSlopePercent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // SlopeDistanceCalcDlg
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            Size = new System.Drawing.Size(640, 480);
            AutoScaleMode = AutoScaleMode.Dpi;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Controls.Add(_lblSlopeDistanceSuffix);
            Controls.Add(_lblHorizontalDistanceSuffix);
            Controls.Add(_panel);
            Controls.Add(_lblSlopeDistance);
            Controls.Add(_lblSlopeDistancePrefix);
            Controls.Add(_tbSlopeDistanceSlopePercent);
            Controls.Add(_tbSlopeDistanceHorizontalDistance);
            Controls.Add(_lblSlopeDistanceHorizontalDistance);
            Controls.Add(_lblSlopeDistanceSlopePercent);
            Controls.Add(_lblHorizontalDistance);
            Controls.Add(_lblHorizontalDistancePrefix);
            Controls.Add(_tbHorizontalDistanceSlopePercent);
            Controls.Add(_tbHorizontalDistanceSlopeDistance);
            Controls.Add(_lblHorizontalDistanceSlopeDistance);
            Controls.Add(_lblHorizontalDistanceSlopePercent);
            Controls.Add(_lblTooltip);
            Name = "SlopeDistanceCalcDlg";
            ResumeLayout(false);
        }

        #endregion
    }
}
