/*
 * A dialog with two columns of check boxes, one for the access types and one for the access issues
 * of a site header. Each column is built from the "AccessType" or "AccessIssue" lookup list, and
 * its boxes start checked for the codes already held as comma-separated strings on the header.
 * When the user leaves with Esc, the checked codes are joined and written back to the header. The
 * designer controls are created in Initialize. The generated boxes are added in OnLoad, before the
 * base load runs. SetMetadata then applies view metadata to the two column labels.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.Dialogs;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Metadata.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.ViewModel.Site;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    public class SiteAccessDlg : MetadataDialog
    {
        /// <summary>
        /// Holds the codes that start checked, and receives the codes that are checked when the
        /// dialog closes with Esc.
        /// </summary>
        private readonly VriHeaderVm _header;
        #region Private Member Variables
        /// <summary>
        /// Each list holds the designer-placed box followed by the generated boxes, in lookup
        /// order. OnEsc reads both lists.
        /// </summary>
        private readonly List<MetadataCheckBox> _typeCheckBoxes = new List<MetadataCheckBox>();
        private readonly List<MetadataCheckBox> _issueCheckBoxes = new List<MetadataCheckBox>();
        #endregion
        private System.ComponentModel.IContainer components;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAccessType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAccessIssue;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _cbType;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _cbIssue;

        #region Constructors

        /// <summary>
        /// The injected constructor builds no controls itself. In that path the controls are
        /// created in Initialize.
        /// </summary>
        public SiteAccessDlg()
        {
            InitializeComponent();
        }

        public SiteAccessDlg(
          IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
          IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
          IViewMetadataProvider viewMetadataProvider,
          VriHeaderVm header) : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _header = header;
        }

        #endregion
        protected override void Initialize()
        {
            // The designer controls are created before base.Initialize, so they already exist when
            // the base initialization runs.
            InitializeComponent();
            base.Initialize();
        }

        #region Functions
        private void LoadCheckBoxes()
        {
            CreateCheckBoxes(_header.SiteAccessCodes, _typeCheckBoxes, _cbType, "AccessType", 0);
            // Issue tab indexes continue from the type boxes. For example, three type codes get
            // tab indexes 0 to 2, and the first issue box gets 3.
            CreateCheckBoxes(_header.SiteAccessIssueCodes, _issueCheckBoxes, _cbIssue, "AccessIssue", _typeCheckBoxes.Count);
        }

        /// <summary>
        /// The lookup must return at least one code, because First() throws on an empty list. The
        /// designer box takes the first code, and each further code i gets a new box placed i*48
        /// pixels below it. For example, with the first box at Y=27, the third code (i=2) lands at
        /// Y=123.
        /// </summary>
        private void CreateCheckBoxes(string selectedCodes, List<MetadataCheckBox> checkBoxes, MetadataCheckBox firstCheckBox, string lookupName, int firstTabIndex)
        {
            checkBoxes.Add(firstCheckBox);
            var codes = _LookupCache.Codes(lookupName);
            firstCheckBox.TabIndex = firstTabIndex;
            firstCheckBox.Text = codes.First().Description;
            firstCheckBox.Tag = codes.First().Value;
            for (var i = 1; i < codes.Count; i++)
            {
                var checkBox = new MetadataCheckBox
                               {
                   Size = firstCheckBox.Size,
                   Font = firstCheckBox.Font,
                   Location = new System.Drawing.Point(firstCheckBox.Location.X, firstCheckBox.Location.Y + (i * 48)),
                   TabIndex = firstTabIndex + i,
                   Text = codes[i].Description,
                   Tag = codes[i].Value
               };

                checkBoxes.Add(checkBox);
                Controls.Add(checkBox);
            }

            // Each code is matched to a box by exact string equality with the box's Tag. Codes
            // with no matching box are skipped, so "C,X" checks only the box tagged "C". A null
            // string leaves every box unchecked.
            if (selectedCodes != null)
            {
                var codeList = selectedCodes.Split(',').ToList();
                codeList.Join(checkBoxes, code => code, checkBox => (string)checkBox.Tag, (code, checkBox) => checkBox)
                          .ForEach(checkBox => { checkBox.Checked = true; });
            }
        }
        #endregion
        protected override bool OnEsc()
        {
            // The tags of the checked boxes are joined in list order. If no box is checked, the
            // joined string is empty.
            _header.SiteAccessCodes = (string.Join(",", _typeCheckBoxes.Where(cb => cb.Checked)
                                                                                      .Select(lvi => (string)lvi.Tag)
                                                                                      .ToArray()));

            _header.SiteAccessIssueCodes = (string.Join(",", _issueCheckBoxes.Where(cb => cb.Checked)
                                                                                      .Select(lvi => (string)lvi.Tag)
                                                                                      .ToArray()));

            // Both header fields are written before base.OnEsc runs.
            return base.OnEsc();
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            // The generated boxes are created and pre-checked before the base load runs.
            LoadCheckBoxes();
            base.OnLoad(sender, e);
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast throws InvalidCastException unless the metadata supplied for this view is a
            // SiteAccessViewMetadata.
            var metadata = (SiteAccessViewMetadata)_Metadata;
            _lblAccessType.SetMetadata(metadata.AccessType);
            _lblAccessIssue.SetMetadata(metadata.AccessIssue);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The positions of _cbType and _cbIssue set where each column of generated boxes is laid
        /// out.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblAccessType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAccessIssue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbType = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._cbIssue = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this.SuspendLayout();
            // 
            // _lblAccessType
            // 
            this._lblAccessType.Location = new System.Drawing.Point(41, 4);
            this._lblAccessType.Name = "_lblAccessType";
            this._lblAccessType.Size = new System.Drawing.Size(69, 13);
            this._lblAccessType.TabIndex = 10;
            this._lblAccessType.Text = "Access Type";
            // 
            // _lblAccessIssue
            // 
            this._lblAccessIssue.Location = new System.Drawing.Point(200, 4);
            this._lblAccessIssue.Name = "_lblAccessIssue";
            this._lblAccessIssue.Size = new System.Drawing.Size(70, 13);
            this._lblAccessIssue.TabIndex = 12;
            this._lblAccessIssue.Text = "Access Issue";
            // 
            // _cbType
            // 
            this._cbType.AllowFocus = true;
            this._cbType.Location = new System.Drawing.Point(29, 27);
            this._cbType.Name = "_cbType";
            this._cbType.Size = new System.Drawing.Size(140, 17);
            this._cbType.TabIndex = 13;
            this._cbType.Text = "Other type of access";
            // 
            // _cbIssue
            // 
            this._cbIssue.AllowFocus = true;
            this._cbIssue.Location = new System.Drawing.Point(181, 27);
            this._cbIssue.Name = "_cbIssue";
            this._cbIssue.Size = new System.Drawing.Size(120, 17);
            this._cbIssue.TabIndex = 14;
            this._cbIssue.Text = "Other type of land";
            // 
            // SiteAccessDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.ControlBox = false;
            this.Controls.Add(this._cbIssue);
            this.Controls.Add(this._cbType);
            this.Controls.Add(this._lblAccessIssue);
            this.Controls.Add(this._lblAccessType);
            this.Name = "SiteAccessDlg";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
