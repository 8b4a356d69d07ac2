/*
 * Runs a two-part slope calculator dialog. Both result handlers are wired in OnLoad and fire on
 * each text change. Each one parses its text boxes through nullable properties, computes a
 * distance with Calculations, stores it in the shared _data object and writes it into its result
 * label. Initialize builds the controls before base setup. SetMetadata then casts the dialog
 * metadata to SlopeDistanceCalcViewMetadata and gives each entry to its labels and boxes. The
 * horizontal-only flag is fixed at construction and read in OnLoad to hide the second calculator
 * and skip its wiring.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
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

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Dialog with two calculators: horizontal distance from slope distance and slope percent, and,
    /// unless limited to the first, slope distance from horizontal distance and slope percent.
    /// </summary>
    public class SlopeDistanceCalcDlg : MetadataDialog
    {
        /// <summary>
        /// When true, the second calculator's controls are hidden, its handlers are never attached
        /// and the dialog is shortened.
        /// </summary>
        private readonly bool _onlyHorizontalCalculation;
        /// <summary>
        /// Shared result holder: each handler writes one of its distance properties, the binding
        /// source built in OnLoad wraps it, and Value hands it to callers.
        /// </summary>
        private SlopeHorizontalDistance _data;

        /// <summary>
        /// Parameterless constructor used by the designer; it leaves the dialog without processors
        /// or metadata.
        /// </summary>
        public SlopeDistanceCalcDlg()
        {
            // Builds the controls directly, while the processor-based constructors leave control
            // creation to the Initialize override.
            InitializeComponent();
        }

        /// <summary>
        /// Shows both calculators; same as the other constructor with onlyHorizontalCalculation set
        /// to false.
        /// </summary>
        public SlopeDistanceCalcDlg(IDomainProcessor domainProcessor
            , IDataGlobal dataGlobal
            , IGlobal global
            , IWaitCursor waitCursor
            , IToolTipChange toolTip
            , ILookupCache lookupCache
            , IActiveView activeView
            , IViewMetadataProvider viewMetadataProvider
            , bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView,
                viewMetadataProvider)
        {
            _onlyHorizontalCalculation = false;
            // Set after the base constructor has finished, so anything the base constructor runs
            // still sees the default IsReadOnly.
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Lets the caller choose horizontal-only mode in addition to read-only.
        /// </summary>
        public SlopeDistanceCalcDlg(IDomainProcessor domainProcessor
            , IDataGlobal dataGlobal
            , IGlobal global
            , IWaitCursor waitCursor
            , IToolTipChange toolTip
            , ILookupCache lookupCache
            , IActiveView activeView
            , IViewMetadataProvider viewMetadataProvider
            , bool onlyHorizontalCalculation
            , bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView,
                viewMetadataProvider)
        {
            // A readonly field can be assigned only in a constructor, so the mode stays fixed for
            // the dialog's lifetime.
            _onlyHorizontalCalculation = onlyHorizontalCalculation;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Null when the box is empty or does not parse as a float, so the calculation waits until
        /// both inputs are valid.
        /// </summary>
        private float? HorizontalDistanceSlopeDistance
        {
            get
            {
                // float.Parse uses the current thread culture, so the decimal separator it accepts
                // follows the device's regional settings.
                float? d = null;
                if (!string.IsNullOrEmpty(_tbHorizontalDistanceSlopeDistance.Text))
                {
                    // Any parse exception is swallowed and d stays null, so "abc" reads as null
                    // rather than raising an error in the TextChanged handler.
                    try
                    {
                        d = float.Parse(_tbHorizontalDistanceSlopeDistance.Text);
                    }
                    catch
                    {
                    }
                }
                return d;
            }
        }

        /// <summary>
        /// Integer only: a slope such as "12.5" fails int.Parse and reads as null, so no result is
        /// computed.
        /// </summary>
        private int? HorizontalDistanceSlopePercent
        {
            get
            {
                int? i = null;
                if (!string.IsNullOrEmpty(_tbHorizontalDistanceSlopePercent.Text))
                {
                    try
                    {
                        // A value such as "-5" parses and passes on to the calculation, while a
                        // number beyond the int range throws OverflowException and also reads as
                        // null.
                        i = int.Parse(_tbHorizontalDistanceSlopePercent.Text);
                    }
                    catch
                    {
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Same rule as HorizontalDistanceSlopeDistance, applied to the horizontal-distance input
        /// of the second calculator.
        /// </summary>
        private float? SlopeDistanceHorizontalDistance
        {
            get
            {
                float? d = null;
                if (!string.IsNullOrEmpty(_tbSlopeDistanceHorizontalDistance.Text))
                {
                    try
                    {
                        d = float.Parse(_tbSlopeDistanceHorizontalDistance.Text);
                    }
                    catch
                    {
                    }
                }
                return d;
            }
        }

        /// <summary>
        /// Integer-only slope for the second calculator; "12.5" or text out of int range reads as
        /// null, so no slope distance is computed.
        /// </summary>
        private int? SlopeDistanceSlopePercent
        {
            get
            {
                int? i = null;
                if (!string.IsNullOrEmpty(_tbSlopeDistanceSlopePercent.Text))
                {
                    try
                    {
                        i = int.Parse(_tbSlopeDistanceSlopePercent.Text);
                    }
                    catch
                    {
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Returns the same object the bound labels read, holding whichever distances were last
        /// computed; null before OnLoad runs.
        /// </summary>
        public override object Value
        {
            // Typed as object, so callers must cast it to SlopeHorizontalDistance to read the
            // distances.
            get { return _data; }
        }

        /// <summary>
        /// Controls must exist before base.Initialize, which is expected to apply metadata to them.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Runs on every keystroke in either input; while one input is empty or unparsable the
        /// previous result stays shown.
        /// </summary>
        private void OnHorizontalDistanceChange(object sender, EventArgs e)
        {
            // Each getter call parses the text again; the casts below call the getters a second
            // time and get the same values because the text has not changed in between.
            if (HorizontalDistanceSlopeDistance != null && HorizontalDistanceSlopePercent != null)
            {
                //
                // Compute using a binding; thus, data is bound to the label.
                //

                _data.HorizontalDistance = Calculations.HorizontalDistance((int) HorizontalDistanceSlopePercent,
                    (float) HorizontalDistanceSlopeDistance);
                // Written with the invariant culture so the decimal point does not depend on
                // device regional settings.
                _lblHorizontalDistance.Text = _data.HorizontalDistance.Value.ToString(CultureInfo.InvariantCulture);
                _lblHorizontalDistance.ShowFormattedString();
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Only the slope-from-horizontal controls are hidden, so the first calculator always
            // stays visible.
            _panel.Visible = _tbSlopeDistanceHorizontalDistance.Visible = _tbSlopeDistanceSlopePercent.Visible
                = !_onlyHorizontalCalculation;
            _lblSlopeDistanceHorizontalDistance.Visible = _lblSlopeDistanceSlopePercent.Visible =
                _lblSlopeDistancePrefix.Visible
                    = !_onlyHorizontalCalculation;
            // The result label and its suffix hide with the inputs, so no empty result line is
            // left on the shortened form.
            _lblSlopeDistance.Visible = _lblSlopeDistanceSuffix.Visible = _tbSlopeDistanceHorizontalDistance.Visible =
                _tbSlopeDistanceSlopePercent.Visible
                    = !_onlyHorizontalCalculation;

            // Cuts the form off 20 pixels under the divider panel's bottom edge, at 155 with the
            // designer layout (133 + 2 + 20), which removes the empty space of the hidden
            // calculator.
            if (_onlyHorizontalCalculation)
                Size = new Size(Size.Width, _panel.Bottom + 20);

            // The base load runs before _data exists, so nothing it triggers may reach the
            // calculation handlers.
            base.OnLoad(sender, e);

            // A new result object per load, so each opening of the dialog starts with empty
            // results.
            _data = new SlopeHorizontalDistance();

            //
            // Horizontal from Slope
            //

            _tbHorizontalDistanceSlopeDistance.TextChanged += OnHorizontalDistanceChange;
            // Handlers are attached only after _data is created; text changes raised during base
            // loading would otherwise hit a null _data.
            _tbHorizontalDistanceSlopePercent.TextChanged += OnHorizontalDistanceChange;
            // One binding source serves both result labels, so both show the same object.
            var bindingSource = new BindingSource {DataSource = _data};
            _lblHorizontalDistance.Bind(bindingSource);

            //
            // Slope from Horizontal
            //

            if (!_onlyHorizontalCalculation)
            {
                // Attached only in two-calculator mode, so text put into the hidden boxes never
                // reaches OnSlopeDistanceChange.
                _tbSlopeDistanceHorizontalDistance.TextChanged += OnSlopeDistanceChange;
                _tbSlopeDistanceSlopePercent.TextChanged += OnSlopeDistanceChange;
                // Uses the same binding source as the first result label, so both labels read the
                // one _data instance.
                _lblSlopeDistance.Bind(bindingSource);
            }
        }

        /// <summary>
        /// Mirror of OnHorizontalDistanceChange for the slope-from-horizontal calculator; attached
        /// only when both calculators are shown.
        /// </summary>
        private void OnSlopeDistanceChange(object sender, EventArgs e)
        {
            // Like the first handler, it keeps the previous slope distance on screen while either
            // box is empty or does not parse.
            if (SlopeDistanceHorizontalDistance != null && SlopeDistanceSlopePercent != null)
            {
                //
                // Compute using a binding; thus, data is bound to the label.
                //

                _data.SlopeDistance = Calculations.SlopeDistance((int) SlopeDistanceSlopePercent,
                    (float) SlopeDistanceHorizontalDistance);
                _lblSlopeDistance.Text = _data.SlopeDistance.Value.ToString(CultureInfo.InvariantCulture);
                _lblSlopeDistance.ShowFormattedString();
            }
        }

        protected override void SetMetadata()
        {
            // Base handling runs before the cast below reads _Metadata.
            base.SetMetadata();

            // The cast throws if the dialog is given metadata of another type.
            SlopeDistanceCalcViewMetadata metadata = (SlopeDistanceCalcViewMetadata) _Metadata;

            _lblHorizontalDistancePrefix.SetMetadata(metadata.HorizontalDistancePrefix);
            _lblHorizontalDistance.SetMetadata(metadata.HorizontalDistance);
            // Both suffix labels share one metadata entry, so a change to it affects both
            // calculators.
            _lblHorizontalDistanceSuffix.SetMetadata(metadata.OutputFieldSuffix);
            // The second calculator's labels get their metadata even in horizontal-only mode,
            // because hiding happens later in OnLoad.
            _lblSlopeDistancePrefix.SetMetadata(metadata.SlopeDistancePrefix);
            _lblSlopeDistance.SetMetadata(metadata.SlopeDistance);
            _lblSlopeDistanceSuffix.SetMetadata(metadata.OutputFieldSuffix);
            _lblSlopeDistance.SetMetadata(metadata.SlopeDistance);
            // Each input box and its column heading label get the same metadata entry.
            _tbHorizontalDistanceSlopeDistance.SetMetadata(metadata.HorizontalDistanceSlopeDistance);
            _lblHorizontalDistanceSlopeDistance.SetMetadata(metadata.HorizontalDistanceSlopeDistance);
            _tbHorizontalDistanceSlopePercent.SetMetadata(metadata.HorizontalDistanceSlopePercent);
            _lblHorizontalDistanceSlopePercent.SetMetadata(metadata.HorizontalDistanceSlopePercent);
            _tbSlopeDistanceHorizontalDistance.SetMetadata(metadata.SlopeDistanceHorizontalDistance);
            _lblSlopeDistanceHorizontalDistance.SetMetadata(metadata.SlopeDistanceHorizontalDistance);
            _tbSlopeDistanceSlopePercent.SetMetadata(metadata.SlopeDistanceSlopePercent);
            _lblSlopeDistanceSlopePercent.SetMetadata(metadata.SlopeDistanceSlopePercent);
        }

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base dispose has any effect.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called whether or not disposing is true, so the base class always runs its own
            // cleanup.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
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
            _lblTooltip.BackColor = Color.Black;
            _lblTooltip.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            _lblTooltip.ForeColor = Color.White;
            _lblTooltip.Location = new Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new Size(640, 18);
            _lblTooltip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // _lblSlopeDistanceSuffix
            // 
            _lblSlopeDistanceSuffix.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblSlopeDistanceSuffix.Location = new Point(132, 188);
            _lblSlopeDistanceSuffix.Name = "_lblSlopeDistanceSuffix";
            _lblSlopeDistanceSuffix.Size = new Size(42, 27);
            _lblSlopeDistanceSuffix.Text = ") from";
            // 
            // _lblHorizontalDistanceSuffix
            // 
            _lblHorizontalDistanceSuffix.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblHorizontalDistanceSuffix.Location = new Point(132, 74);
            _lblHorizontalDistanceSuffix.Name = "_lblHorizontalDistanceSuffix";
            _lblHorizontalDistanceSuffix.Size = new Size(42, 23);
            _lblHorizontalDistanceSuffix.Text = ") from";
            // 
            // _panel
            // 
            _panel.BackColor = Color.Black;
            _panel.Location = new Point(3, 133);
            _panel.Name = "_panel";
            _panel.Size = new Size(339, 2);
            // 
            // _lblSlopeDistance
            // 
            _lblSlopeDistance.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblSlopeDistance.Location = new Point(84, 188);
            _lblSlopeDistance.Name = "_lblSlopeDistance";
            _lblSlopeDistance.Size = new Size(42, 18);
            // 
            // _lblSlopeDistancePrefix
            // 
            _lblSlopeDistancePrefix.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblSlopeDistancePrefix.Location = new Point(4, 188);
            _lblSlopeDistancePrefix.Name = "_lblSlopeDistancePrefix";
            _lblSlopeDistancePrefix.Size = new Size(74, 27);
            _lblSlopeDistancePrefix.Text = "Slp Dist. (";
            _lblSlopeDistancePrefix.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbSlopeDistanceSlopePercent
            // 
            _tbSlopeDistanceSlopePercent.Location = new Point(268, 188);
            _tbSlopeDistanceSlopePercent.Name = "_tbSlopeDistanceSlopePercent";
            _tbSlopeDistanceSlopePercent.Size = new Size(41, 20);
            _tbSlopeDistanceSlopePercent.TabIndex = 63;
            _tbSlopeDistanceSlopePercent.Multiline = true;
            // 
            // _tbSlopeDistanceHorizontalDistance
            // 
            _tbSlopeDistanceHorizontalDistance.Location = new Point(180, 188);
            _tbSlopeDistanceHorizontalDistance.Name = "_tbSlopeDistanceHorizontalDistance";
            _tbSlopeDistanceHorizontalDistance.Size = new Size(54, 20);
            _tbSlopeDistanceHorizontalDistance.TabIndex = 62;
            _tbSlopeDistanceHorizontalDistance.Multiline = true;
            // 
            // _lblSlopeDistanceHorizontalDistance
            // 
            _lblSlopeDistanceHorizontalDistance.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            _lblSlopeDistanceHorizontalDistance.Location = new Point(171, 141);
            _lblSlopeDistanceHorizontalDistance.Name = "_lblSlopeDistanceHorizontalDistance";
            _lblSlopeDistanceHorizontalDistance.Size = new Size(77, 41);
            _lblSlopeDistanceHorizontalDistance.Text = "Horizontal Distance";
            _lblSlopeDistanceHorizontalDistance.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblSlopeDistanceSlopePercent
            // 
            _lblSlopeDistanceSlopePercent.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            _lblSlopeDistanceSlopePercent.Location = new Point(258, 141);
            _lblSlopeDistanceSlopePercent.Name = "_lblSlopeDistanceSlopePercent";
            _lblSlopeDistanceSlopePercent.Size = new Size(62, 23);
            _lblSlopeDistanceSlopePercent.Text = "Slope %";
            _lblSlopeDistanceSlopePercent.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblHorizontalDistance
            // 
            _lblHorizontalDistance.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblHorizontalDistance.Location = new Point(84, 73);
            _lblHorizontalDistance.Name = "_lblHorizontalDistance";
            _lblHorizontalDistance.Size = new Size(42, 21);
            // 
            // _lblHorizontalDistancePrefix
            // 
            _lblHorizontalDistancePrefix.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblHorizontalDistancePrefix.Location = new Point(2, 74);
            _lblHorizontalDistancePrefix.Name = "_lblHorizontalDistancePrefix";
            _lblHorizontalDistancePrefix.Size = new Size(76, 27);
            _lblHorizontalDistancePrefix.Text = "Horiz Dist (";
            _lblHorizontalDistancePrefix.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbHorizontalDistanceSlopePercent
            // 
            _tbHorizontalDistanceSlopePercent.Location = new Point(259, 74);
            _tbHorizontalDistanceSlopePercent.Name = "_tbHorizontalDistanceSlopePercent";
            _tbHorizontalDistanceSlopePercent.Size = new Size(41, 20);
            _tbHorizontalDistanceSlopePercent.TabIndex = 57;
            _tbHorizontalDistanceSlopePercent.Multiline = true;
            // 
            // _tbHorizontalDistanceSlopeDistance
            // 
            _tbHorizontalDistanceSlopeDistance.Location = new Point(174, 74);
            _tbHorizontalDistanceSlopeDistance.Name = "_tbHorizontalDistanceSlopeDistance";
            _tbHorizontalDistanceSlopeDistance.Size = new Size(66, 20);
            _tbHorizontalDistanceSlopeDistance.TabIndex = 55;
            _tbHorizontalDistanceSlopeDistance.Multiline = true;
            // 
            // _lblHorizontalDistanceSlopeDistance
            // 
            _lblHorizontalDistanceSlopeDistance.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            _lblHorizontalDistanceSlopeDistance.Location = new Point(171, 25);
            _lblHorizontalDistanceSlopeDistance.Name = "_lblHorizontalDistanceSlopeDistance";
            _lblHorizontalDistanceSlopeDistance.Size = new Size(71, 34);
            _lblHorizontalDistanceSlopeDistance.Text = "Slope Distance";
            _lblHorizontalDistanceSlopeDistance.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblHorizontalDistanceSlopePercent
            // 
            _lblHorizontalDistanceSlopePercent.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            _lblHorizontalDistanceSlopePercent.Location = new Point(250, 24);
            _lblHorizontalDistanceSlopePercent.Name = "_lblHorizontalDistanceSlopePercent";
            _lblHorizontalDistanceSlopePercent.Size = new Size(62, 22);
            _lblHorizontalDistanceSlopePercent.Text = "Slope %";
            _lblHorizontalDistanceSlopePercent.TextAlign = ContentAlignment.TopCenter;
            // 
            // SlopeDistanceCalcDlg
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            Size = new Size(640, 480);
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

        private readonly IContainer components;
        /// <summary>
        /// Created and added last to Controls across the top edge, with anchors that make it
        /// stretch with the form's width; SetMetadata gives it no entry.
        /// </summary>
        private ToolTipLabel _lblTooltip;
        /// <summary>
        /// Two-pixel black divider between the calculators; in horizontal-only mode its Bottom sets
        /// the form height.
        /// </summary>
        private BasePanel _panel;
        private MetadataLabel _lblHorizontalDistancePrefix;
        /// <summary>
        /// Result label of the first calculator; the handler sets its Text directly, and OnLoad
        /// also binds it to _data.
        /// </summary>
        private MetadataLabel _lblHorizontalDistance;
        private MetadataLabel _lblHorizontalDistanceSuffix;
        private MetadataLabel _lblHorizontalDistanceSlopePercent;
        private MetadataLabel _lblHorizontalDistanceSlopeDistance;
        private MetadataTextBox _tbHorizontalDistanceSlopePercent;
        private MetadataTextBox _tbHorizontalDistanceSlopeDistance;
        private MetadataLabel _lblSlopeDistancePrefix;
        /// <summary>
        /// Result label of the second calculator; it is bound and written only when both
        /// calculators are shown.
        /// </summary>
        private MetadataLabel _lblSlopeDistance;
        private MetadataLabel _lblSlopeDistanceSuffix;
        private MetadataLabel _lblSlopeDistanceSlopePercent;
        private MetadataLabel _lblSlopeDistanceHorizontalDistance;
        /// <summary>
        /// Input for the second calculator's slope percent; like the other inputs it is multiline,
        /// so an Enter key press adds a line break to the text that int.Parse then reads.
        /// </summary>
        private MetadataTextBox _tbSlopeDistanceSlopePercent;
        private MetadataTextBox _tbSlopeDistanceHorizontalDistance;

        #endregion

        #endregion
    }
}
