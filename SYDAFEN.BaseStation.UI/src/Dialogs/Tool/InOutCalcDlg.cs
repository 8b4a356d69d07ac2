/*
 * Decides whether a borderline tree falls inside or outside a variable-radius plot by comparing
 * the tree's horizontal distance with a critical distance equal to plot radius factor times
 * diameter. On load it copies diameter, slope, slope distance and distance from the shared tree
 * detail view model into its own properties, looks up face and center radius factors for the
 * plot's basal area factor, and binds the text boxes to those properties. Focus leaving an input
 * box, the Center/Face button or F2 trigger a recalculation. Apply (button or F4) writes the
 * inputs and the in/out flag back to the tree detail and closes with OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation;
using SYDAFEN.BaseStation.UI.Metadata.Tool;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model;
using SYDAFEN.Common.ViewModel.Model.Site;

#endregion

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
    public class InOutCalcDlg : MetadataDialog, IInOutCalcDlg
    {
        #region Fields

        private readonly IContainer components;
        private readonly TreeDetailVm _treeDetailVm;
        /// <summary>
        /// Radius factors to face and to center, parsed from the BAF lookup in OnLoad; they keep
        /// their default of zero when the plot is not variable radius or no lookup row matches.
        /// </summary>
        private float _prfF;
        private float _prfC;

        /// <summary>
        /// Plot cluster chosen in the constructor; null when no plot matches, in which case OnLoad
        /// never sets Prf and the critical distance stays blank.
        /// </summary>
        private readonly PlotClusterVm _plotVm;

        #region Controls

        private MetadataButton _btnCenterFace;
        private MetadataLabel label7;
        private MetadataLabel label8;
        private MetadataLabel _lblCriticalDist;
        private MetadataLabel _lblDbh;
        private MetadataLabel _lblHorizDist;
        private MetadataLabel _lblPrf;
        private MetadataLabel _lblSlopeDist;
        private MetadataLabel _lblPrfTo;
        private MetadataLabel _lblTreeIsOut;
        private Panel _separatorPanel;
        private MetadataTextBox _tbCriticalDist;
        private MetadataTextBox _tbDBH;
        private MetadataTextBox _tbHorizDist;
        private MetadataTextBox _tbPrf;
        private MetadataTextBox _tbSlopeDist;
        private MetadataTextBox _tbSlopePct;
        private MetadataButton _btnApply;
        private MetadataButton _btnCancel;
        #endregion
        #endregion
        #region Properties

        public double? CriticalDistance { get; set; }

        public float? Diameter { get; set; }

        /// <summary>
        /// Pressing Escape ends the dialog with Cancel rather than OK.
        /// </summary>
        protected override DialogResult EscKeyDialogResult
        {
            get { return DialogResult.Cancel; }
        }

        public float? HorizontalDistance { get; set; }

        /// <summary>
        /// True only when all three inputs have values and the horizontal distance is strictly
        /// greater than Prf × Diameter, so a tree exactly on the limit counts as in. Example: Prf
        /// 0.2236 and Diameter 13.44 give about 3.005, so a horizontal distance of 3.1 is out.
        /// </summary>
        public bool IsOut
        {
            get
            {
                if (Prf.HasValue && Diameter.HasValue && HorizontalDistance.HasValue)
                {
                    var criticalDist = Prf * Diameter;
                    return 
                        HorizontalDistance > criticalDist;
                }
                return false;
            }
        }

        public float? Prf { get; set; }

        /// <summary>
        /// Any target other than "C", including null or blank, selects the face factor.
        /// </summary>
        private bool PrfIsCenter => _distanceTarget == "C";

        public int? Slope { get; set; }

        public float? SlopeDistance { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Holds "C", "F" or the tree detail's raw value; a blank value hides both the verdict text
        /// and the button caption.
        /// </summary>
        private string _distanceTarget;

        public InOutCalcDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the tree detail from the global state and picks the plot: ground-call sites look
        /// for the GC plot with the tree's plot measurement id, other sites take the only TD plot.
        /// </summary>
        public InOutCalcDlg(IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache, 
            IActiveView activeView, 
            IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _treeDetailVm = _Global.TreeDetail;
            _distanceTarget = _treeDetailVm?.DistanceTarget;
            IsReadOnly = _treeDetailVm != null && _treeDetailVm.IsReadOnly;
            Value = null;

            if (_DataGlobal.SitePurpose.IsGroundCall())
            {

                _plotVm = global.GetTreePlotClusters(SiteVisitSequence.Current)[PlotCategory.GC]
                    .FirstOrDefault(p => p.Id == _treeDetailVm?.PlotMeasurementId);
            }
            else
            {
                // SingleOrDefault throws if more than one TD plot is present.
                _plotVm = global.GetTreePlotClusters(SiteVisitSequence.Current)[PlotCategory.TD].SingleOrDefault();
            }
        }

        #endregion

        #region Public Methods

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        /// <summary>
        /// BeginInvoke queues the work on the UI message loop, so it runs after the current focus
        /// or click handling has finished and any bound text box has had a chance to write its
        /// value back to its property.
        /// </summary>
        private void InvokeCalculations()
        {
            BeginInvoke((Action) (DoCalculations));
        }

        /// <summary>
        /// Each nullable .Value throws when empty, and the catch blocks turn that into blank
        /// outputs. A missing slope or slope distance blanks the horizontal distance but still lets
        /// the critical distance be shown when the DBH and PRF boxes hold text.
        /// </summary>
        private void DoCalculations()
        {
            try
            {
                _tbHorizDist.Text = Calculations.HorizontalDistance(Slope.Value, SlopeDistance.Value)
                    .ToString()
                    .FormattedString(_metadata.TbHorizontalDist);
            }
            catch
            {
                _tbHorizDist.Text = null;
                _lblTreeIsOut.Text = null;

                if (_tbDBH.Text.IsNullOrWhiteSpace() || _tbPrf.Text.IsNullOrWhiteSpace())
                {
                    return;
                }
            }

            try
            {
                // Fails when Prf is null, which happens for fixed-radius plots because OnLoad
                // never calls SetPrf for them.
                _tbCriticalDist.Text = (Prf.Value * Diameter.Value)
                    .ToString()
                    .FormattedString(_metadata.TbCriticalDist);
            }
            catch
            {
                _tbCriticalDist.Text = null;
                _lblTreeIsOut.Text = null;

                return;
            }

            _lblTreeIsOut.Text = 
                _distanceTarget.IsNullOrWhiteSpace() 
                ? null 
                : IsOut ? 
                    "Tree Is OUT" : 
                    "Tree is IN";

            // The colour is set even when the verdict text was blanked above, and it uses IsOut
            // rather than the label text.
            _lblTreeIsOut.ForeColor = IsOut ? Color.Red : Color.Green;
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
            
            _btnCenterFace.MakeMultiLine();
        }

        /// <summary>
        /// Recalculates first so the displayed outputs match what is saved, then copies the
        /// verdict, distance target and all four inputs back to the tree detail; Value carries the
        /// verdict to the caller.
        /// </summary>
        private void OnBtnApplyClick(object sender, EventArgs e)
        {
            DoCalculations();

            _treeDetailVm.IsOutOfPlot = IsOut;
            Value = _treeDetailVm.IsOutOfPlot;

            _treeDetailVm.DistanceTarget = _distanceTarget;

            _treeDetailVm.Slope = Slope;
            _treeDetailVm.SlopeDistance = SlopeDistance;
            _treeDetailVm.Distance = HorizontalDistance;
            _treeDetailVm.Diameter = Diameter;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clearing Value tells the caller that nothing was applied.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Value = null;
            OnEsc();
        }

        private void OnBtnCenterFaceClick(object sender, EventArgs e)
        {
            ToggleCenterFace();
            InvokeCalculations();
        }

        private void OnDoCalculations(object sender, EventArgs e)
        {
            InvokeCalculations();
        }


        /// <summary>
        /// Only toggles here, since ToggleCenterFace already queues its own recalculation.
        /// </summary>
        protected override bool OnF2()
        {
            ToggleCenterFace();
            return true;
        }

        protected override bool OnF4()
        {
            _apply = true;
            OnBtnApplyClick(null, null);
            return true;
        }

        /// <summary>
        /// Handlers are attached before the null check, so with no tree detail the dialog stays
        /// open with working buttons but without bindings or calculated values.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);

            _btnCenterFace.MakeMultiLine();

            _btnCenterFace.Click += OnBtnCenterFaceClick;
            _btnCancel.Click += OnBtnCancelClick;
            _btnApply.Click += OnBtnApplyClick;

            _tbSlopeDist.LostFocus += OnDoCalculations;
            _tbDBH.LostFocus += OnDoCalculations;
            _tbSlopePct.LostFocus += OnDoCalculations;

            if (_treeDetailVm == null)
            {
                return;
            }

            // Properties are filled before SetupBinding so the bound boxes show the stored values
            // as soon as binding starts.
            Diameter = _treeDetailVm.Diameter;
            Slope = _treeDetailVm.Slope;
            HorizontalDistance = _treeDetailVm.Distance;
            SlopeDistance = _treeDetailVm.SlopeDistance;

            bool hasValidBaf = true;
			
			// Set the Prf only if the BAF is variable
            if (_plotVm != null && _plotVm.IsVariableRadius)
            {
                // Finds the lookup row whose BafValue equals the plot's basal area factor,
                // searching the ground-call table on ground-call sites and the regular table
                // otherwise.
                BasalAreaFactorValue bafLookup =
                    _DataGlobal.SitePurpose.IsGroundCall() ?
                    _LookupCache.BasalAreaFactorValuesGroundCall.FirstOrDefault(x => x.BafValue.Equals(_plotVm.BasalAreaFactor)) :
                    _LookupCache.BasalAreaFactorValues.FirstOrDefault(x => x.BafValue.Equals(_plotVm.BasalAreaFactor));

                if (bafLookup == null)
                {
                    Msg.Bang("Variable Plot BAF is not set.  Cannot calculate IN/OUT.");
                    hasValidBaf = false;
                }
                else
                {
                    _prfF = float.Parse(bafLookup.PlotRadiusFactorToFace);
                    _prfC = float.Parse(bafLookup.PlotRadiusFactorToCenter);
                }
                // Runs even when the lookup failed, leaving Prf at zero, though the dialog then
                // closes below.
                SetPrf();

                DoCalculations();
            }

            // A missing BAF closes the dialog right after the message; otherwise binding, a fresh
            // calculation and the button caption follow.
            if (hasValidBaf == false)
            {
                Close();
            }
            else
            {
                SetupBinding();
                DoCalculations();
                SetBtnCenterFaceText();
                PostOnLoad();
            }


        }

    

        private void SetBtnCenterFaceText()
        {
             _btnCenterFace.Text = _distanceTarget.IsNullOrWhiteSpace() ?  null : PrfIsCenter ? "Center F2" : "Face F2";
        }

        /// <summary>
        /// Casts the base metadata to this dialog's type; DoCalculations uses the resulting
        /// _metadata to format its outputs, so this must run before any calculation.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            {
                _metadata = (InOutCalcDlgMetadata) _Metadata;
                _btnCenterFace.SetMetadata(_metadata.BtnCenterFace);
                _lblPrf.SetMetadata(_metadata.LblPrf);
                _lblDbh.SetMetadata(_metadata.LblDbh);
                _lblHorizDist.SetMetadata(_metadata.LblHorizontalDist);
                _lblCriticalDist.SetMetadata(_metadata.LblCriticalDist);
                _lblTreeIsOut.SetMetadata(_metadata.LblTreeIsOut);

                _tbPrf.SetMetadata(_metadata.TbPrf);
                _tbDBH.SetMetadata(_metadata.TbDbh);
                _tbSlopePct.SetMetadata(_metadata.TbSlopePct);
                _tbSlopeDist.SetMetadata(_metadata.TbSlopeDist);
                _tbHorizDist.SetMetadata(_metadata.TbHorizontalDist);
                _tbCriticalDist.SetMetadata(_metadata.TbCriticalDist);
            }
        }

  

        /// <summary>
        /// Only picks between the two stored factors; it never reads the lookup itself.
        /// </summary>
        private void SetPrf()
        {
            Prf =    PrfIsCenter ? _prfC : _prfF;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The binding source wraps the dialog itself, so each box reads and writes the public
        /// property that matches it.
        /// </summary>
        private void SetupBinding()
        {
            _binder = new BindingSource {DataSource = this};

            _tbDBH.Bind(_binder);
            _tbHorizDist.Bind(_binder);
            _tbSlopeDist.Bind(_binder);
            _tbSlopePct.Bind(_binder);
            _tbPrf.Bind(_binder);
            _tbCriticalDist.Bind(_binder);
        }

        private BindingSource _binder;





        private InOutCalcDlgMetadata _metadata;
        private bool _apply;
        
        private void ToggleCenterFace()
        {
            // Cycles blank to "F", "C" to "F" and "F" to "C"; the first press therefore always
            // selects face.
            _distanceTarget = _distanceTarget.IsNullOrWhiteSpace() ? "F" : _distanceTarget == "C" ? "F" : "C";
            SetPrf();
            // The PRF box is bound to a property that reports no change: it reads the new factor.
            foreach (Binding binding in _tbPrf.DataBindings)
            {
                binding.ReadValue();
            }
            SetBtnCenterFaceText();
            InvokeCalculations();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the formula from left to right as PRF, DBH, then slope percent and slope
        /// distance in brackets, then horizontal distance, with the critical distance and verdict
        /// shown apart; the orange boxes are outputs and take no tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            _separatorPanel = new Panel();
            _btnCancel = new MetadataButton();
            _btnApply = new MetadataButton();
            _lblTreeIsOut = new MetadataLabel();
            _btnCenterFace = new MetadataButton();
            label8 = new MetadataLabel();
            label7 = new MetadataLabel();
            _tbCriticalDist = new MetadataTextBox();
            _lblCriticalDist = new MetadataLabel();
            _tbPrf = new MetadataTextBox();
            _tbDBH = new MetadataTextBox();
            _lblDbh = new MetadataLabel();
            _lblPrf = new MetadataLabel();
            _tbHorizDist = new MetadataTextBox();
            _lblHorizDist = new MetadataLabel();
            _tbSlopePct = new MetadataTextBox();
            _tbSlopeDist = new MetadataTextBox();
            _lblSlopeDist = new MetadataLabel();
            _lblPrfTo = new MetadataLabel();
            SuspendLayout();
            // 
            // _separatorPanel
            // 
            _separatorPanel.BackColor = Color.Black;
            _separatorPanel.Location = new Point(4, 145);
            _separatorPanel.Name = "_separatorPanel";
            _separatorPanel.Size = new Size(420, 2);
            _separatorPanel.TabIndex = 75;
            // 
            // _btnCancel
            // 
            _btnCancel.AllowFocus = true;
            _btnCancel.Location = new Point(208, 199);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(100, 60);
            _btnCancel.TabIndex = 8;
            _btnCancel.Text = "Cancel - ESC";
            // 
            // _btnApply
            // 
            _btnApply.Location = new Point(89, 199);
            _btnApply.Name = "_btnApply";
            _btnApply.Size = new Size(100, 60);
            _btnApply.TabIndex = 7;
            _btnApply.Text = "Apply - F4";
            // 
            // _lblTreeIsOut
            // 
            _lblTreeIsOut.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            _lblTreeIsOut.Location = new Point(116, 13);
            _lblTreeIsOut.Name = "_lblTreeIsOut";
            _lblTreeIsOut.Size = new Size(149, 20);
            _lblTreeIsOut.TabIndex = 1;
            _lblTreeIsOut.Text = "Tree is OUT";
            _lblTreeIsOut.TextAlign = ContentAlignment.TopCenter;
            // 
            // _btnCenterFace
            // 
            _btnCenterFace.Location = new Point(5, 72);
            _btnCenterFace.Name = "_btnCenterFace";
            _btnCenterFace.Size = new Size(66, 60);
            _btnCenterFace.TabIndex = 0;
            _btnCenterFace.Text = "Center F2";
            // 
            // label8
            // 
            label8.Location = new Point(303, 101);
            label8.Name = "label8";
            label8.Size = new Size(38, 25);
            label8.TabIndex = 2;
            label8.Text = ") =";
            // 
            // label7
            // 
            label7.Location = new Point(196, 102);
            label7.Name = "label7";
            label7.Size = new Size(18, 30);
            label7.TabIndex = 3;
            label7.Text = "(";
            label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // _tbCriticalDist
            // 
            _tbCriticalDist.BackColor = Color.Orange;
            _tbCriticalDist.BorderStyle = BorderStyle.None;
            _tbCriticalDist.Location = new Point(253, 168);
            _tbCriticalDist.Name = "_tbCriticalDist";
            _tbCriticalDist.Size = new Size(55, 18);
            _tbCriticalDist.TabIndex = 73;
            _tbCriticalDist.TabStop = false;
            _tbCriticalDist.Text = "13.59";
            // 
            // _lblCriticalDist
            // 
            _lblCriticalDist.Location = new Point(89, 169);
            _lblCriticalDist.Name = "_lblCriticalDist";
            _lblCriticalDist.Size = new Size(153, 25);
            _lblCriticalDist.TabIndex = 76;
            _lblCriticalDist.Text = "Critical Distance = DBH x PRF =";
            _lblCriticalDist.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbPrf
            // 
            _tbPrf.BackColor = Color.Orange;
            _tbPrf.BorderStyle = BorderStyle.None;
            _tbPrf.Location = new Point(92, 102);
            _tbPrf.Name = "_tbPrf";
            _tbPrf.Size = new Size(43, 18);
            _tbPrf.TabIndex = 1;
            _tbPrf.TabStop = false;
            _tbPrf.Text = "0.2236";
            // 
            // _tbDBH
            // 
            _tbDBH.AllowFocus = true;
            _tbDBH.Location = new Point(147, 99);
            _tbDBH.Name = "_tbDBH";
            _tbDBH.Size = new Size(47, 20);
            _tbDBH.TabIndex = 2;
            _tbDBH.Text = "13.44";
            // 
            // _lblDbh
            // 
            _lblDbh.Location = new Point(144, 62);
            _lblDbh.Name = "_lblDbh";
            _lblDbh.Size = new Size(56, 30);
            _lblDbh.TabIndex = 77;
            _lblDbh.Text = "DBH";
            _lblDbh.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblPrf
            // 
            _lblPrf.Location = new Point(82, 64);
            _lblPrf.Name = "_lblPrf";
            _lblPrf.Size = new Size(62, 23);
            _lblPrf.TabIndex = 78;
            _lblPrf.Text = "Prf";
            _lblPrf.TextAlign = ContentAlignment.TopCenter;
            // 
            // _tbHorizDist
            // 
            _tbHorizDist.BackColor = Color.Orange;
            _tbHorizDist.BorderStyle = BorderStyle.None;
            _tbHorizDist.Location = new Point(337, 102);
            _tbHorizDist.Name = "_tbHorizDist";
            _tbHorizDist.Size = new Size(54, 18);
            _tbHorizDist.TabIndex = 5;
            _tbHorizDist.TabStop = false;
            _tbHorizDist.Text = "13.44";
            // 
            // _lblHorizDist
            // 
            _lblHorizDist.Location = new Point(322, 62);
            _lblHorizDist.Name = "_lblHorizDist";
            _lblHorizDist.Size = new Size(69, 32);
            _lblHorizDist.TabIndex = 79;
            _lblHorizDist.Text = "Horiz. Dist.";
            _lblHorizDist.TextAlign = ContentAlignment.TopCenter;
            // 
            // _tbSlopePct
            // 
            _tbSlopePct.Location = new Point(215, 99);
            _tbSlopePct.Name = "_tbSlopePct";
            _tbSlopePct.Size = new Size(31, 25);
            _tbSlopePct.TabIndex = 3;
            _tbSlopePct.Text = "15";
            // 
            // _tbSlopeDist
            // 
            _tbSlopeDist.Location = new Point(256, 99);
            _tbSlopeDist.Name = "_tbSlopeDist";
            _tbSlopeDist.Size = new Size(46, 25);
            _tbSlopeDist.TabIndex = 4;
            _tbSlopeDist.Text = "13.59";
            // 
            // _lblSlopeDist
            // 
            _lblSlopeDist.Location = new Point(208, 62);
            _lblSlopeDist.Name = "_lblSlopeDist";
            _lblSlopeDist.Size = new Size(98, 25);
            _lblSlopeDist.TabIndex = 80;
            _lblSlopeDist.Text = "Slope%        Dist.";
            _lblSlopeDist.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblPrfTo
            // 
            _lblPrfTo.Location = new Point(2, 44);
            _lblPrfTo.Name = "_lblPrfTo";
            _lblPrfTo.Size = new Size(58, 25);
            _lblPrfTo.TabIndex = 81;
            _lblPrfTo.Text = "PRF to";
            _lblPrfTo.TextAlign = ContentAlignment.TopCenter;
            // 
            // InOutCalcDlg
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(396, 291);
            ControlBox = false;
            Controls.Add(_btnCancel);
            Controls.Add(_btnApply);
            Controls.Add(_lblTreeIsOut);
            Controls.Add(_btnCenterFace);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(_tbCriticalDist);
            Controls.Add(_separatorPanel);
            Controls.Add(_lblCriticalDist);
            Controls.Add(_tbPrf);
            Controls.Add(_tbDBH);
            Controls.Add(_lblDbh);
            Controls.Add(_lblPrf);
            Controls.Add(_tbHorizDist);
            Controls.Add(_lblHorizDist);
            Controls.Add(_tbSlopePct);
            Controls.Add(_tbSlopeDist);
            Controls.Add(_lblSlopeDist);
            Controls.Add(_lblPrfTo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "InOutCalcDlg";
            Text = "Borderline Tree Calculator";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
