/*
 * Lets the user tick a site's access types and access issues, which the header holds as
 * comma-separated code strings. On load, each column's designer check box takes the first code of
 * its lookup, more boxes are added beneath it for the rest, and boxes whose codes appear in the
 * header are ticked. Escape writes the ticked codes back to the header before the base Escape
 * handling. SetMetadata labels the two columns from SiteAccessViewMetadata.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Metadata.Site;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
	public class SiteAccessDlg : MetadataDialog
	{
		private readonly IContainer components = null;
		private readonly VriHeaderVm _header;
		private MetadataLabel _lblAccessType;
		private MetadataLabel _lblAccessIssue;
		
		/// <summary>
		/// Each list holds its column's designer box first and then the added boxes, in lookup
		/// order, for reading the ticks back.
		/// </summary>
		private readonly List<MetadataCheckBox> _typeCheckBoxes = new List<MetadataCheckBox>();
		private readonly List<MetadataCheckBox> _issueCheckBoxes = new List<MetadataCheckBox>();
		private MetadataCheckBox _cbType;
		private MetadataCheckBox _cbIssue;
		
		public SiteAccessDlg()
		{
			InitializeComponent();
		}

		public SiteAccessDlg(IDomainProcessor domainProcessor, 
												 IDataGlobal dataGlobal, 
												 IGlobal global, 
												 IWaitCursor waitCursor, 
												 IToolTipChange toolTipChange, 
												 ILookupCache lookupCache, 
												 IActiveView activeView,
												 IViewMetadataProvider viewMetadataProvider,
												 VriHeaderVm header)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
		{
			_header = header;
		}

		protected override void Initialize()
		{
			InitializeComponent();
			base.Initialize();
		}

		private void LoadCheckBoxes()
		{
			CreateCheckBoxes(_header.SiteAccessCodes, _typeCheckBoxes, _cbType, "AccessType", 0);
			// Issue tab indexes start after the type boxes, e.g. three access types take 0 to 2
			// and the issues begin at 3.
			CreateCheckBoxes(_header.SiteAccessIssueCodes, _issueCheckBoxes, _cbIssue, "AccessIssue", _typeCheckBoxes.Count);
		}

		private void CreateCheckBoxes(string selectedCodes, List<MetadataCheckBox> checkBoxes, MetadataCheckBox firstCheckBox, string lookupName, int firstTabIndex)
		{
			checkBoxes.Add(firstCheckBox);
			// First() throws if a lookup has no codes.
			var selectionCodes = _LookupCache.Codes(lookupName);
			firstCheckBox.TabIndex = firstTabIndex;
			firstCheckBox.Text = selectionCodes.First().Description;
			firstCheckBox.Tag = selectionCodes.First().Value;

			for (var i = 1; i < selectionCodes.Count; i++)
			{
				var checkBox = new MetadataCheckBox();
				checkBox.Size = firstCheckBox.Size;
				checkBox.Font = firstCheckBox.Font;
				// Each box sits 24 pixels below the one before it; from the designer Y of 27, the
				// third box sits at 75.
				checkBox.Location = new Point(firstCheckBox.Location.X, firstCheckBox.Location.Y + (i * 24));
				checkBox.TabIndex = firstTabIndex + i;
				checkBox.Text = selectionCodes[i].Description;
				checkBox.Tag = selectionCodes[i].Value;
				checkBoxes.Add(checkBox);
				Controls.Add(checkBox);
			}

			if (selectedCodes != null)
			{
				// Codes match tags exactly and are not trimmed, so "A, C" ticks only A. Codes with
				// no matching box are ignored.
				selectedCodes.Split(',')
					.ToList().Join(checkBoxes, code => code, checkBox => (string) checkBox.Tag, (code, checkBox) => checkBox)
					.ForEach(checkBox => checkBox.Checked = true);
			}
		}

		protected override bool OnEsc()
		{
			// Ticked codes are joined in lookup order, not the header's order, and no ticks gives
			// an empty string. The header is updated even if base.OnEsc keeps the dialog open.
			_header.SiteAccessCodes = string.Join(",", _typeCheckBoxes.Where(cb => cb.Checked).Select(lvi => (string) lvi.Tag).ToArray());
			_header.SiteAccessIssueCodes = string.Join(",", _issueCheckBoxes.Where(cb => cb.Checked).Select(lvi => (string) lvi.Tag).ToArray());
			return base.OnEsc();
		}

		protected override void OnLoad(object sender, System.EventArgs e)
		{
			LoadCheckBoxes();
			base.OnLoad(sender, e);
		}

		protected override void SetMetadata()
		{
			base.SetMetadata();

			// The cast throws unless the metadata is a SiteAccessViewMetadata.
			var viewMetadata = (SiteAccessViewMetadata) _Metadata;
			_lblAccessType.SetMetadata(viewMetadata.AccessType);
			_lblAccessIssue.SetMetadata(viewMetadata.AccessIssue);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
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
	}
}
