/*
 * Edits the current tree's remaining bark percent in place while the user enters exposed bark
 * lengths in the hosted grid. OnLoad records the percent the tree had, binds the diameter and
 * percent boxes to that tree, and gives the grid a new empty list of lengths. Apply (OnF4) commits
 * the grid edit and closes with the percent only while the total exposed bark does not exceed the
 * diameter. Cancel (OnEsc) writes the recorded percent back first, so the shared tree is left as
 * it was.
 */
namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
    using System;
    using System.Windows.Forms;
    using SYDAFEN.BaseStation.UI.Metadata.Tool;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Grid.TreeDetail;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.Dialogs.Tool;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Containers;

    /// <summary>
    /// Remaining bark calculator the tree-details grids open from the remaining bark cell. It hosts the
    /// exposed bark length grid (SYDAFEN.Common.Grid's in BaseStation, SYDAFEN.Common.Grid.CF's in Mobile, which compiles this file by a
    /// link): the grid keeps the current tree's remaining bark percent in step with the sum of the
    /// lengths entered. Apply keeps that percent; Cancel puts back the one the tree had.
    /// </summary>
    public class RemainingBarkCalcDlg : MetadataDialog, IRemainingBarkCalcDlg
    {
        private MetadataLabel _lblDiameter;
        private MetadataTextBox _tbDiameter;
        private MetadataLabel _lblExposedBarkLengths;
        private ExposedBarkLengthGrid _dgvExposedBarkLengths;
        private MetadataLabel _lblRemainingBarkPercent;
        private MetadataTextBox _tbRemainingBarkPercent;
        private MetadataButton _btnApply;
        private MetadataButton _btnCancel;
        private ToolTipLabel _lblTooltip;
        /// <summary>
        /// The percent the tree had when the dialog opened; OnEsc writes it back.
        /// </summary>
        private int? _remainingBarkPercent;

        public RemainingBarkCalcDlg()
        {
            InitializeComponent();
        }

        public RemainingBarkCalcDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        /// <summary>
        /// The tree held by the shared global, not a copy, so the grid's changes take effect on it
        /// at once, and that is why Cancel has to undo them.
        /// </summary>
        public TreeDetailVm CurrentTree => _Global.TreeDetail;

        protected override DialogResult EscKeyDialogResult => DialogResult.Cancel;

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        /// <summary>
        /// The controls are created first, so they already exist when base.Initialize runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // Recorded before the grid is bound, so it holds the tree's value and not one the grid
            // has changed.
            _remainingBarkPercent = CurrentTree.RemainingBarkPercent;
            var binder = new BindingSource { CurrentTree };
            _tbDiameter.Bind(binder);
            _tbRemainingBarkPercent.Bind(binder);

            _dgvExposedBarkLengths.OnLoad();
            // Each opening starts with no lengths; lengths from an earlier opening are not carried
            // over.
            _dgvExposedBarkLengths.BindSource(new NotifiableCollection<ExposedBarkLength>());
            // After the grid has brought the tree's percent in step with the lengths, the box shows it.
            _dgvExposedBarkLengths.CellValueChanged += (s, args) => binder.ResetBindings(false);

            _btnApply.Click += OnBtnApplyClick;
            _btnCancel.Click += OnBtnCancelClick;
        }

        private void OnBtnApplyClick(object sender, EventArgs e)
        {
            OnF4();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            OnEsc();
        }

        protected override bool OnEsc()
        {
            // Restored before base.OnEsc closes the dialog, so the tree gets its old percent back.
            CurrentTree.RemainingBarkPercent = _remainingBarkPercent;
            return base.OnEsc();
        }

        /// <summary>
        /// Closes with OK and the tree's percent as the grid left it; while the lengths exceed the
        /// diameter (the grid flags that) the dialog stays open.
        /// </summary>
        protected override bool OnF4()
        {
            // Commits the cell being typed in, so its length is part of TotalExposedBark. With a
            // diameter of 20, lengths 8 and 9 give 17 and the dialog closes; lengths 8 and 15 give
            // 23 and it stays open.
            _dgvExposedBarkLengths.EndCurrentCellEdit();
            if (_dgvExposedBarkLengths.TotalExposedBark <= CurrentTree.Diameter)
            {
                // The percent the grid left on the tree becomes the dialog's result value.
                Value = CurrentTree.RemainingBarkPercent;
                DialogResult = DialogResult.OK;
                Close();
            }
            return true;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            var m = (RemainingBarkCalcDlgMetadata)_Metadata;
            _lblDiameter.SetMetadata(m.Diameter);
            _tbDiameter.SetMetadata(m.Diameter);
            _lblExposedBarkLengths.SetMetadata(m.ExposedBarkLengthGrid);
            _dgvExposedBarkLengths.SetMetadata(m.ExposedBarkLengthGrid);
            _lblRemainingBarkPercent.SetMetadata(m.RemainingBarkPercent);
            _tbRemainingBarkPercent.SetMetadata(m.RemainingBarkPercent);
            _btnApply.SetMetadata(m.BtnApply);
            _btnCancel.SetMetadata(m.BtnCancel);
        }

        /// <summary>
        /// ControlBox is off, so the dialog has no title-bar close button. The diameter and percent
        /// boxes have TabStop off, so Tab moves only among the grid, Apply and Cancel (TabIndex 0,
        /// 1, 2).
        /// </summary>
        private void InitializeComponent()
        {
            _lblTooltip = new ToolTipLabel();
            _lblDiameter = new MetadataLabel();
            _tbDiameter = new MetadataTextBox();
            _lblExposedBarkLengths = new MetadataLabel();
            _dgvExposedBarkLengths = new ExposedBarkLengthGrid();
            _lblRemainingBarkPercent = new MetadataLabel();
            _tbRemainingBarkPercent = new MetadataTextBox();
            _btnApply = new MetadataButton();
            _btnCancel = new MetadataButton();
            SuspendLayout();
            //
            // _lblTooltip
            //
            _lblTooltip.BackColor = System.Drawing.Color.Black;
            _lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            _lblTooltip.ForeColor = System.Drawing.Color.White;
            _lblTooltip.Location = new System.Drawing.Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new System.Drawing.Size(410, 18);
            _lblTooltip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            //
            // _lblDiameter
            //
            _lblDiameter.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblDiameter.Location = new System.Drawing.Point(10, 30);
            _lblDiameter.Name = "_lblDiameter";
            _lblDiameter.Size = new System.Drawing.Size(60, 23);
            //
            // _tbDiameter
            //
            _tbDiameter.Location = new System.Drawing.Point(10, 56);
            _tbDiameter.Name = "_tbDiameter";
            _tbDiameter.Size = new System.Drawing.Size(60, 25);
            _tbDiameter.TabStop = false;
            //
            // _lblExposedBarkLengths
            //
            _lblExposedBarkLengths.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblExposedBarkLengths.Location = new System.Drawing.Point(90, 30);
            _lblExposedBarkLengths.Name = "_lblExposedBarkLengths";
            _lblExposedBarkLengths.Size = new System.Drawing.Size(160, 23);
            //
            // _dgvExposedBarkLengths
            //
            _dgvExposedBarkLengths.Location = new System.Drawing.Point(90, 56);
            _dgvExposedBarkLengths.Name = "_dgvExposedBarkLengths";
            _dgvExposedBarkLengths.Size = new System.Drawing.Size(130, 150);
            _dgvExposedBarkLengths.TabIndex = 0;
            //
            // _lblRemainingBarkPercent
            //
            _lblRemainingBarkPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblRemainingBarkPercent.Location = new System.Drawing.Point(255, 30);
            _lblRemainingBarkPercent.Name = "_lblRemainingBarkPercent";
            _lblRemainingBarkPercent.Size = new System.Drawing.Size(150, 23);
            //
            // _tbRemainingBarkPercent
            //
            _tbRemainingBarkPercent.Location = new System.Drawing.Point(255, 56);
            _tbRemainingBarkPercent.Name = "_tbRemainingBarkPercent";
            _tbRemainingBarkPercent.Size = new System.Drawing.Size(60, 25);
            _tbRemainingBarkPercent.TabStop = false;
            //
            // _btnApply
            //
            _btnApply.Location = new System.Drawing.Point(95, 220);
            _btnApply.Name = "_btnApply";
            _btnApply.Size = new System.Drawing.Size(100, 50);
            _btnApply.TabIndex = 1;
            //
            // _btnCancel
            //
            _btnCancel.Location = new System.Drawing.Point(215, 220);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(100, 50);
            _btnCancel.TabIndex = 2;
            //
            // RemainingBarkCalcDlg
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(410, 290);
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Controls.Add(_lblDiameter);
            Controls.Add(_tbDiameter);
            Controls.Add(_lblExposedBarkLengths);
            Controls.Add(_dgvExposedBarkLengths);
            Controls.Add(_lblRemainingBarkPercent);
            Controls.Add(_tbRemainingBarkPercent);
            Controls.Add(_btnApply);
            Controls.Add(_btnCancel);
            Controls.Add(_lblTooltip);
            Name = "RemainingBarkCalcDlg";
            ResumeLayout(false);
        }
    }
}
