namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using System;
    using System.Windows.Forms;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Metadata.Tools;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Numerics;

    /// <summary>
    /// Remaining bark calculator the tree-details grids open from the remaining bark cell. The user
    /// enters the total exposed bark (in the units of the diameter); Apply writes the remaining bark
    /// percent of the current tree from it and the tree's diameter, the inverse of the tree's own
    /// TotalExposedBark = Diameter - RemainingBarkPercent * Diameter / 100.
    /// </summary>
    public class RemainingBarkCalcDlg : MetadataDialog, IRemainingBarkCalcDlg
    {
        private MetadataLabel _lblDiameter;
        private MetadataTextBox _tbDiameter;
        private MetadataLabel _lblExposedBark;
        private MetadataTextBox _tbExposedBark;
        private MetadataLabel _lblRemainingBarkPercent;
        private MetadataLabel _remainingBarkPercent;
        private MetadataButton _btnApply;
        private MetadataButton _btnCancel;
        private ToolTipLabel _lblTooltip;

        public RemainingBarkCalcDlg()
        {
            InitializeComponent();
        }

        public RemainingBarkCalcDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        public TreeDetailVm CurrentTree => _Global.TreeDetail;

        protected override DialogResult EscKeyDialogResult => DialogResult.Cancel;

        /// <summary>
        /// The entered exposed bark; empty or unparsable text reads as null.
        /// </summary>
        private float? ExposedBark
        {
            get
            {
                float value;
                return float.TryParse(_tbExposedBark.Text, out value) ? value : (float?)null;
            }
        }

        /// <summary>
        /// As the exposed bark length grid computes it: the exposed share of the diameter, rounded
        /// with RoundedInteger, taken from 100. Null without an entry or when the entry exceeds the
        /// diameter.
        /// </summary>
        private int? RemainingBarkPercent
        {
            get
            {
                var exposedBark = ExposedBark;
                if (exposedBark == null || CurrentTree.Diameter == null || exposedBark > CurrentTree.Diameter) return null;
                return 100 - ((exposedBark.Value / CurrentTree.Diameter.Value) * 100).RoundedInteger();
            }
        }

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            _tbDiameter.Bind(new BindingSource { CurrentTree });

            _btnApply.Click += OnBtnApplyClick;
            _btnCancel.Click += OnBtnCancelClick;
            _tbExposedBark.TextChanged += OnExposedBarkChanged;
        }

        private void OnExposedBarkChanged(object sender, EventArgs e)
        {
            if (ExposedBark > CurrentTree.Diameter)
                _ToolTip.Set("The exposed bark exceeds the tree's diameter!", ErrorType.Error, true);
            _remainingBarkPercent.Text = RemainingBarkPercent?.ToString();
        }

        private void OnBtnApplyClick(object sender, EventArgs e)
        {
            OnF4();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            OnEsc();
        }

        /// <summary>
        /// Writes the percent to the tree and closes with OK; without a valid entry nothing is
        /// written and the dialog stays open.
        /// </summary>
        protected override bool OnF4()
        {
            var percent = RemainingBarkPercent;
            if (percent != null)
            {
                CurrentTree.RemainingBarkPercent = percent;
                Value = percent;
                DialogResult = DialogResult.OK;
                Close();
            }
            return true;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            var m = (RemainingBarkCalcViewMetadata)_Metadata;
            _lblDiameter.SetMetadata(m.Diameter);
            _tbDiameter.SetMetadata(m.Diameter);
            _lblExposedBark.SetMetadata(m.ExposedBark);
            _tbExposedBark.SetMetadata(m.ExposedBark);
            _lblRemainingBarkPercent.SetMetadata(m.RemainingBarkPercent);
            _btnApply.SetMetadata(m.BtnApply);
            _btnCancel.SetMetadata(m.BtnCancel);
        }

        private void InitializeComponent()
        {
            _lblTooltip = new ToolTipLabel();
            _lblDiameter = new MetadataLabel();
            _tbDiameter = new MetadataTextBox();
            _lblExposedBark = new MetadataLabel();
            _tbExposedBark = new MetadataTextBox();
            _lblRemainingBarkPercent = new MetadataLabel();
            _remainingBarkPercent = new MetadataLabel();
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
            _lblTooltip.Size = new System.Drawing.Size(340, 18);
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
            // _lblExposedBark
            //
            _lblExposedBark.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblExposedBark.Location = new System.Drawing.Point(90, 30);
            _lblExposedBark.Name = "_lblExposedBark";
            _lblExposedBark.Size = new System.Drawing.Size(100, 23);
            //
            // _tbExposedBark
            //
            _tbExposedBark.Location = new System.Drawing.Point(90, 56);
            _tbExposedBark.Name = "_tbExposedBark";
            _tbExposedBark.Size = new System.Drawing.Size(60, 25);
            _tbExposedBark.TabIndex = 0;
            //
            // _lblRemainingBarkPercent
            //
            _lblRemainingBarkPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblRemainingBarkPercent.Location = new System.Drawing.Point(200, 30);
            _lblRemainingBarkPercent.Name = "_lblRemainingBarkPercent";
            _lblRemainingBarkPercent.Size = new System.Drawing.Size(130, 23);
            //
            // _remainingBarkPercent
            //
            _remainingBarkPercent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _remainingBarkPercent.Location = new System.Drawing.Point(200, 58);
            _remainingBarkPercent.Name = "_remainingBarkPercent";
            _remainingBarkPercent.Size = new System.Drawing.Size(60, 21);
            //
            // _btnApply
            //
            _btnApply.Location = new System.Drawing.Point(60, 100);
            _btnApply.Name = "_btnApply";
            _btnApply.Size = new System.Drawing.Size(100, 50);
            _btnApply.TabIndex = 1;
            //
            // _btnCancel
            //
            _btnCancel.Location = new System.Drawing.Point(180, 100);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(100, 50);
            _btnCancel.TabIndex = 2;
            //
            // RemainingBarkCalcDlg
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(340, 170);
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Controls.Add(_lblDiameter);
            Controls.Add(_tbDiameter);
            Controls.Add(_lblExposedBark);
            Controls.Add(_tbExposedBark);
            Controls.Add(_lblRemainingBarkPercent);
            Controls.Add(_remainingBarkPercent);
            Controls.Add(_btnApply);
            Controls.Add(_btnCancel);
            Controls.Add(_lblTooltip);
            Name = "RemainingBarkCalcDlg";
            ResumeLayout(false);
        }
    }
}
