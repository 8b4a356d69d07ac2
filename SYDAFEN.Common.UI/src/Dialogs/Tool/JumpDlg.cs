/*
 * Lets the user jump to a tree by typing either a tree number or a sector number and pressing
 * Enter. Each lookup first asks the domain processor, cast to ITreeListJumpProcessor, to move to
 * the page holding that number. It then searches the cached plot measurement's trees, falling back
 * to the global tree list. On a match it makes that tree the global current tree, exposes it
 * through Value and SelectedTreeMeasurementId, and closes the dialog. The cached plot measurement
 * is dropped whenever the jump loads a different page, so it is rebuilt from the new data.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
	public partial class JumpDlg : MetadataDialog
	{
		/// <summary>
		/// Lazily filled by PlotMeasurement; set back to null after a page change so the next read
		/// looks it up again.
		/// </summary>
		private PlotMeasurement _plotMeasurement;

		/// <summary>
		/// Set in OnLoad and checked only by the sector box's Enter handler, before any sector
		/// lookup is tried.
		/// </summary>
		private bool _HaveTrees = false;

		private PlotMeasurement PlotMeasurement
		{
			get
			{
				// Built from the first global tree in the current site visit; stays null while
				// that visit has no trees, and TreeDetails is then null too.
				if (_plotMeasurement == null)
				{
					var firstTree = _Global.TreeDetails.FirstOrDefault(td => td.SiteVisitId == _Global.SiteVisitId);
					if (firstTree != null)
						_plotMeasurement = _Global.PlotMeasurement(firstTree.PlotMeasurementId);
				}
				return _plotMeasurement;
			}
		}

		public TreeDetailVm CurrentTree { get { return _Global.TreeDetail; } }

		private PlotMeasurementType PlotMeasurementType { get; set; }

		public bool PageChanged { get; private set; }

		public Guid SelectedTreeMeasurementId { get; set; }

		private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails { get { return PlotMeasurement == null ? null : PlotMeasurement.TreeDetailVms; } }

		#region Constructors
		public JumpDlg()
		{
			InitializeComponent();
		}

		public JumpDlg(IDomainProcessor domainProcessor,
			IDataGlobal dataGlobal,
			IGlobal global,
			IWaitCursor waitCursor,
			IToolTipChange toolTip,
			ILookupCache lookupCache,
			IActiveView activeView,
			IViewMetadataProvider viewMetadataProvider,
			PlotMeasurementType plotMeasurementType)
			: base(domainProcessor,
				dataGlobal,
				global,
				waitCursor,
				toolTip,
				lookupCache,
				activeView,
				viewMetadataProvider)
		{
			IsReadOnly = false;
			PlotMeasurementType = plotMeasurementType;
			PageChanged = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
		#endregion

		protected override bool CloseOnEscapeKey()
		{
			return true;
		}

		protected override void Initialize()
		{
			InitializeComponent();
			base.Initialize();
			// Clears the "999" placeholder text the designer puts in both boxes.
			_tbJumpTarget.Text = null;
			_tbSectorTarget.Text = null;
		}

		protected override bool OnEnterKey()
		{
			// The focused box decides the search: the tree-number box uses tree numbers, and any
			// other focus uses the sector box.
			bool closed = _tbJumpTarget.Focused ? this.SetTargetTree() : this.SetTargetTreeBasedOnSector();
			if(closed)
			{
				DialogResult = DialogResult.OK;
				Close();
			}

			return closed;
		}

		protected override bool OnEsc()
		{
			DialogResult = DialogResult.Cancel;
			Close();
			return true;
		}

		/// <summary>
		/// Closes without setting DialogResult, unlike OnEsc and a successful Enter.
		/// </summary>
		protected override bool OnF2()
		{
			Close();
			return true;
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			_tbJumpTarget.KeyPress += _tbJumpTarget_KeyPress;
			_tbSectorTarget.KeyPress += _tbSectorTarget_KeyPress;

			// True only when the plot measurement has a tree in the current site visit that also
			// has a Number.
			_HaveTrees = TreeDetails != null &&
				TreeDetails.Any(td => td.SiteVisitId == _Global.SiteVisitId) &&
				TreeDetails.FirstOrDefault(td => td.SiteVisitId == _Global.SiteVisitId && td.Number != null) != null;

			base.OnLoad(sender, e);
		}

		protected override void SetMetadata()
		{
			base.SetMetadata();

			// The cast assumes the base class loaded metadata of the jump view type.
			JumpViewMetadata metadata = (JumpViewMetadata) _Metadata;

			base.SetMetadata();
			_tbJumpTarget.SetMetadata(metadata.JumpTarget);
			_tbSectorTarget.SetMetadata(metadata.SectorTarget);
		}

		private void SetTargetTree(TreeDetailVm targetTree)
		{
			_Global.SetTreeDetail(targetTree);
			Value = targetTree;
			// The cast expects TreeMeasurementId to hold a value for any tree chosen here.
			SelectedTreeMeasurementId = (Guid) targetTree.TreeMeasurementId;

			Log.Debug(string.Format("JumpDlg: success, Tree Number = {0}, PageChanged={1}", targetTree.Number, PageChanged));
		}

		private bool SetTargetTree()
		{
			int jumpNumber = 0;
			// Empty text becomes 0, and 0 is rejected below like any other invalid number.
			if(!string.IsNullOrEmpty(_tbJumpTarget.Text))
				jumpNumber = Convert.ToInt32(_tbJumpTarget.Text);

			if (jumpNumber == 0)
			{
				_ToolTip.Set("Invalid tree# entered.", ErrorType.Error);
				Log.Debug(string.Format("JumpDlg: jump skipped, Invalid tree# entered"));
				return false;
			}

			// Read before GotoPageForTreeNumber, so it records whether the number was loaded
			// before this jump.
			PageChanged = !((ITreeListJumpProcessor)_DomainProcessor).TreeNumberIsLoaded(jumpNumber);

			Guid? pageId = ((ITreeListJumpProcessor)_DomainProcessor).GotoPageForTreeNumber(jumpNumber);
			_WaitCursor.Wait();
			if (pageId == null)
			{
				_ToolTip.Set("Invalid tree# entered.", ErrorType.Error);
				Log.Debug(string.Format("JumpDlg: jump skipped, Invalid tree# entered ({0}, pageChanged={1}", jumpNumber, PageChanged));
				_WaitCursor.Default();
				return false;
			}

			// A new page means the cached plot measurement is stale, so the TreeDetails lookup
			// below reads it afresh.
			if (PageChanged) _plotMeasurement = null;

			bool TreeChanged = false;
			// pageId is compared with TreeId. For example, entering 12 returns the Guid of tree
			// 12, and that tree is taken from the plot measurement or else from the global list,
			// in the current site visit.
			TreeDetailVm targetTree = TreeDetails.SingleOrDefault(t => t.TreeId == pageId && t.SiteVisitId == _DataGlobal.SiteVisitId) ?? _Global.TreeDetails.SingleOrDefault(t => t.TreeId == pageId && t.SiteVisitId == _DataGlobal.SiteVisitId);

			if (targetTree != null)
			{
				this.SetTargetTree(targetTree);
				TreeChanged = true;
			}
			else
			{
				string msg = string.Format("{0} is not a valid tree number.", jumpNumber);
				_ToolTip.Set(msg, ErrorType.Error);
				Log.Debug("JumpDlg " + msg);
			}
			_WaitCursor.Default();
			return TreeChanged;
		}

		private bool SetTargetTreeBasedOnSector()
		{
			int sectorNumber = 0;
			if(!string.IsNullOrEmpty(_tbSectorTarget.Text))
				sectorNumber = Convert.ToInt32(_tbSectorTarget.Text);

			if (sectorNumber == 0)
			{
				_ToolTip.Set("Invalid sector entered.", ErrorType.Error);
				Log.Debug(string.Format("JumpDlg: jump skipped, Invalid sector entered"));
				return false;
			}

			PageChanged = !((ITreeListJumpProcessor)_DomainProcessor).TreeSectorIsLoaded(sectorNumber);
						
			Guid? pageId = ((ITreeListJumpProcessor)_DomainProcessor).GotoPageForTreeSector(sectorNumber);

			if (pageId == null)
			{
				_ToolTip.Set("Invalid sector entered.", ErrorType.Error);
				Log.Debug(string.Format("JumpDlg: jump skipped, Invalid sector ({0}) entered. PageChanged={1}", sectorNumber, PageChanged));
				return false;
			}

			if (PageChanged) _plotMeasurement = null;

			bool TreeChanged = false;
			// Takes the lowest-numbered tree in the sector. The plot-measurement search does not
			// filter by site visit; the global fallback does.
			TreeDetailVm targetTree = PlotMeasurement.TreeDetailVms.Where(t => t.TaggingSectorNumber == sectorNumber).OrderBy(t => t.Number).FirstOrDefault() ??
				_Global.TreeDetails.Where(t => t.TaggingSectorNumber == sectorNumber && t.SiteVisitId == _Global.SiteVisitId).OrderBy(t => t.Number).FirstOrDefault();


			if (targetTree != null)
			{
				// A match from another site visit is swapped for the same-numbered tree in the
				// current visit, or null if there is none.
				if (targetTree.SiteVisitId != _Global.SiteVisitId)
					targetTree = TreeDetails.FirstOrDefault(t => t.Number == targetTree.Number && t.SiteVisitId == _Global.SiteVisitId);
			}
			
			if (targetTree != null)
			{
				this.SetTargetTree(targetTree);
				TreeChanged = true;
			}
			else
			{
				_ToolTip.Set(string.Format("{0} is not a valid sector.", sectorNumber), ErrorType.Error);
				Log.Debug(string.Format("JumpDlg: jump skipped, Invalid sector ({0}) entered. PageChanged={1}", sectorNumber, PageChanged));
			}
			return TreeChanged;
		}

		private void _tbJumpTarget_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				bool treeChanged = SetTargetTree();

				// Marks Enter as handled so the box does not take the carriage return.
				e.Handled = true;
				if (treeChanged) Close();
			}
		}

		private void _tbSectorTarget_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				if (!_HaveTrees)
				{
					const string msg = "There are no trees to locate.";
					_ToolTip.Set(msg);
					// The warning is queued with BeginInvoke, so it appears after this key event
					// finishes. The key is left unhandled.
					BeginInvoke((Action)(() => Msg.Warn(msg)));
					return;
				}

				bool treeChanged = SetTargetTreeBasedOnSector();

				e.Handled = true;
				if (treeChanged) Close();
			}
		}

	}
}
