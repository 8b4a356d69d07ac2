/*
 * Edits the tree measurement rows of one plot measurement in a self-tracking grid. Rows from
 * earlier site visits are shown but made read-only, and only rows from the current visit can be
 * changed. Cell entry, row entry and value changes push the selected tree and its damage,
 * loss-indicator or log-assessment item into shared Global state, flag the leading-species
 * calculation for recalculation, and recompute which cells of the row are enabled. The damage,
 * loss and log columns are handled as repeating groups built in OnLoad, so OnLoad must run before
 * the group-enabling code. Dialogs and some focus moves are queued with BeginInvoke so they run
 * after the current grid event finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;

namespace SYDAFEN.Common.Grid.TreeDetail {

    public class TreeDetailsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeDetailVm>, TreeDetailVm> {

        #region Private Members

        /// <summary>
        /// Crown class and height to live crown column names, read from the view-model metadata in
        /// SetMetadata. They stay null until SetMetadata runs, and later code indexes cells by
        /// them.
        /// </summary>
        private string _colCcName;
        private string _colHtToLcName;
        /// <summary>
        /// Property-name prefixes of the child columns. Wherever an item index is read from such a
        /// name, only its last character is parsed, so "DamageAgent3" maps to index 3.
        /// </summary>
        private const string _LOG_ASSESSMENT_PROPERTY_PREFIX = "LogAssessment";
        private const string _PERCENT_SOUND_BASE_NAME = "PercentSound";
        private const string _TREE_LOSS_INDICATOR_PROPERTY_PREFIX = "TreeLossIndicator";
        private const string _DAMAGE_PROPERTY_PREFIX = "DamageAgent";
        private const string _DAMAGE_SEVERITY_PROPERTY_PREFIX = "SeverityRatingValue";
        private const string _TAGGING_SECTOR_PROPERTY = "TaggingSectorNumber";
        private const string _SPECIES_PROPERTY = "Species";
        private const string _ANOMALY_PROPERTY = "MeasurementAnomaly";

        /// <summary>
        /// Damage agent value captured on entering a damage agent cell. It is written back when the
        /// user declines to clear damage and loss after choosing O.
        /// </summary>
        private string _prevDamageCode;
        private PlotClusterVm _plotCluster;
        /// <summary>
        /// Set on cell entry: true when the grid is read-only or the entered cell is editable.
        /// </summary>
        protected bool _EnteredCell;
        /// <summary>
        /// Index of the first non-frozen column, set after base OnLoad. Value changes in columns
        /// left of it skip the row-wide enabled-state refresh.
        /// </summary>
        protected int _StartColIndex;
        /// <summary>
        /// Cached result of SitePurpose.IsGroundCall, filled on the first read of IsGroundCall.
        /// </summary>
        private bool? _isGroundCall;
        private string _firstSectionFirstColumnName;
        private SampleTreeCalculator _leadingSpeciesCalculator;
        /// <summary>
        /// Cell and percent sound from the last net factor dialog, stored after that dialog closes
        /// from an Enter key in a percent sound column.
        /// </summary>
        public DataGridViewCell _PercentSoundCell;
        public int _PercentSound;
        private bool _updatingDamageCode;
        private IValidationChange _validationChange;
        /// <summary>
        /// Tree measurement id recorded by DeleteCurrentRow so OnItemDeleted can remove that exact
        /// tree from PlotMeasurement. It is cleared once used.
        /// </summary>
        private Guid? _justDeletedTreeMeasurementId;
        /// <summary>
        /// Anomaly code held before an edit, captured on entering the anomaly cell or in
        /// SelectCell. A declined Z change reverts to it.
        /// </summary>
        private string _curAnomalyCode;

        #endregion

      #region Public Overrides

      /// <summary>
      /// Runs base setup first, then takes the crown class and height to live crown column names
      /// from a fresh TreeDetailVmMetadata.
      /// </summary>
      public override void SetMetadata(GridMetadata metadata) {
         base.SetMetadata(metadata);
         var c = new TreeDetailVmMetadata();
         _colCcName = c.CrownClass.Name;
         _colHtToLcName = c.HeightToLiveCrown.Name;
      }

      #endregion

      /// <summary>
      /// Created lazily for the sample type in DataGlobal, then reused by every later read.
      /// </summary>
      protected SampleTreeCalculator LeadingSpeciesCalculator =>
         _leadingSpeciesCalculator ?? (_leadingSpeciesCalculator = SampleTreeCalculator.GetCalculatorForSampleType(base.DataGlobal));

      /// <summary>
      /// SitePurpose is read once, so a later change to it does not change the cached answer.
      /// </summary>
      private bool IsGroundCall {
	      get {
		      return  (bool)(_isGroundCall ?? (_isGroundCall = ((this.DataGlobal.SitePurpose)).IsGroundCall()));
	      }
      }

      public OcularLayerVmCollection OcularLayerVms { get; set; }
      /// <summary>
      /// Null when Global has no current tree detail. Items are indexed by the last digit of a log
      /// assessment column's property name.
      /// </summary>
      private IIdSelfTrackingCollection<LogAssessment> LogAssessments => Global.TreeDetail?.LogAssessments;

      public GridMetadata Metadata => _Metadata;

      /// <summary>
      /// The resolved in/out calculator gets the plot cluster's parameters before any tree
      /// recomputes its out-of-plot state.
      /// </summary>
      public void UpdateInOut() {
			((IInOutCalculatorPlotParameters)Injector.Resolve<IInOutCalculator>()).UpdatePlotParameters(PlotCluster);
			Collection.ForEach(td => td.SetIsOutOfPlot());
		}

      /// <summary>
      /// Looked up once from the current visit's tree plot clusters by the measurement's category
      /// and plot number, then cached. It stays null while PlotMeasurement is null, and a later
      /// change of PlotMeasurement does not refresh it.
      /// </summary>
      public PlotClusterVm PlotCluster {
         get {
            if (_plotCluster == null && PlotMeasurement != null) {
               _plotCluster = PlotClusters[PlotMeasurement.Category].First(pc => pc.PlotNumber == PlotMeasurement.PlotNumber);
            }
            return _plotCluster;
         }
      }

      private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters => Global.GetTreePlotClusters(SiteVisitSequence.Current);

      public PlotMeasurement PlotMeasurement { get; set; }
      public PlotMeasurementType? PlotMeasurementType { get; set; }
      /// <summary>
      /// Null when Global has no current tree detail. OnCellEnter indexes both lists by the last
      /// digit of the entered column's property name.
      /// </summary>
      private IIdSelfTrackingCollection<TreeDamage> TreeDamages => Global.TreeDetail?.TreeDamages;
      private IIdSelfTrackingCollection<TreeLossIndicatorVm> TreeLossIndicators => Global.TreeDetail?.TreeLossIndicators;

      /// <summary>
      /// Returns the properties left editable by SetRowCellsEnabledState when
      /// IsEmptyTreeAnomalyCode holds for the tree. These are species, tagging sector and anomaly,
      /// plus diameter, azimuth, slope and slope distance when the anomaly is D.
      /// </summary>
      private List<string> AnomalyAllowedProperties(string anomaly) {
	      var allowedPropertyNames = new List<string> { _SPECIES_PROPERTY
					, _TAGGING_SECTOR_PROPERTY
		      , _ANOMALY_PROPERTY };
	      if (anomaly == Domain.Enum.TreeAnomalyCode.D) {
		      allowedPropertyNames.Add("Diameter");
		      allowedPropertyNames.Add("Azimuth");
		      allowedPropertyNames.Add("Slope");
		      allowedPropertyNames.Add("SlopeDistance");
	      }

	      return allowedPropertyNames;
      }

		/// <summary>
		/// Moves an insert position up past rows whose trees belong to other site visits. Example:
		/// rows 0 to 2 are current and rows 3 to 5 are previous; a requested index of 6 checks rows
		/// 5, 4 and 3, then stops at row 2 and returns 3.
		/// </summary>
		protected override int AdjustedInsertIndex(int rowIndex) {
			while (rowIndex > 0 && Global.GetSiteVisitSequence(((TreeDetailVm)Rows[rowIndex - 1].DataBoundItem).SiteVisitId) !=
			       SiteVisitSequence.Current) {
				rowIndex--;
			}
			return rowIndex;
		}

		/// <summary>
		/// Every path returns true. From the parent or with no current cell, focus goes to the
		/// top-left cell if any rows exist. Otherwise focus moves to the next section that has a
		/// usable column.
		/// </summary>
		public override bool AdvanceToNextSection(bool fromParent, object obj, int? fromSection) {
				if (fromParent || CurrentCell == null) {
					if (RowCount > 0) {
						CurrentCell = this[0, 0];
					}
				}
				else {
					// A previous-visit row in an editable grid cannot advance. The message is
					// posted and focus stays where it is.
					if (CurrentCell.OwningRow.ReadOnly) {
						if (!ReadOnly) {
							BeginInvoke(new Action(() => {
									Msg.Info("Use the current visit's row to advance to next section (F4/F6).");
								}
							));
							return true;
						}
					}
					var nextSectionNumber = NextSectionNumber(fromSection ?? CurrentSection);
					if (nextSectionNumber != null) {
						int rowIndex = 0;
						if (CurrentCell != null) {
							rowIndex = CurrentCell.RowIndex;
						}
						// Candidates are the enabled members of the next section whose cell in the
						// current row is editable, or all of them when the grid is read-only.
						var nextColsMetadata = EnabledSectionMembers
							.Where(sm => sm.Section == nextSectionNumber)
							.Cast<ColumnMetadata>()
							.Where(col => !CurrentRow.Cells[col.Index].ReadOnly || ReadOnly)
							.ToList();
						// Sections whose candidate columns are all hidden, with visibility taken
						// from row 0, are passed over until one has a visible column.
						while (!nextColsMetadata.Any(sm => this[sm.Index, 0].Visible)) {
							nextSectionNumber = NextSectionNumber(nextSectionNumber);
							nextColsMetadata = EnabledSectionMembers
								.Where(sm => sm.Section == nextSectionNumber)
								.Cast<ColumnMetadata>()
								.Where(col => !CurrentRow.Cells[col.Index].ReadOnly || ReadOnly)
								.ToList();
						}

						if (nextSectionNumber != null) {
							// Wrapping back to the first section focuses the visible column
							// flagged FirstSectionFirstFocus in the same row and makes that
							// column's section current.
							if (nextSectionNumber == SectionMin) {
								ColumnMetadata firstColMetadata = SectionMembers
									.Cast<ColumnMetadata>()
									.First(member => member.FirstSectionFirstFocus && member.IsVisible) ??
									SectionMembers
										.Cast<ColumnMetadata>()
										.First(member =>
											member.FirstSectionFirstFocus && member.IsVisible);
								CurrentCell = this[firstColMetadata.Name, rowIndex];
								CurrentSection = firstColMetadata.Section;
							}
							else {
								if (nextColsMetadata.Any()) {
									// Joins the section's columns to the current row's cells by
									// column index and takes the first visible cell that is
									// editable, or any visible cell in a read-only grid.
									DataGridViewCell nextCell = nextColsMetadata.Join(CurrentRow.Cells.Cast<DataGridViewCell>(),
										column => column.Index, cell => cell.ColumnIndex, (column, cell) => cell).FirstOrDefault(cell => cell.Visible && (!cell.ReadOnly || ReadOnly));
									if (nextCell != null) {
										// Frozen columns stay in view while scrolling, so only a
										// non-frozen target is scrolled to.
										if (!nextCell.OwningColumn.Frozen)
										{
											FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
										}
										// Focus is assigned after this handler returns, through
										// BeginInvoke.
										BeginInvoke(new Action(() => CurrentCell = nextCell));
									}
									else {
										base.AdvanceToNextSection(false, null, nextSectionNumber);
									}
								}
								else {
									// With no candidate columns, the current cell moves to the
									// section's first member and the base class advances from
									// there.
									CurrentCell = this[((ColumnMetadata)SectionMembers.First(sm => sm.Section == nextSectionNumber))
											.Index,
										rowIndex];
									base.AdvanceToNextSection(false, null, null);
								}
							}
						}
					}
				}

				return true;
		}

      /// <summary>
      /// The validation change notifier is told about each validation result that
      /// OnOutOfPlotChanged removes.
      /// </summary>
      public TreeDetailsGrid() {
			_validationChange = Injector.Resolve<IValidationChange>();
		}

      /// <summary>
      /// Row indexes at or past RowCount are ignored and report no change. In an editable grid,
      /// every recolored row also gets its cell enabled states recomputed.
      /// </summary>
      public override bool ColorRow(int rowIndex) {
			var changed = rowIndex < RowCount;
			if (changed) {
				changed = InnerColorRow(rowIndex);
				if (!ReadOnly) {
					SetRowCellsEnabledState(rowIndex, null);
				}
			}
			return changed;
      }

      /// <summary>
      /// Base coloring runs first. Displayed cells are restyled only when that changed something
      /// and the grid is editable; cells not on screen are left untouched.
      /// </summary>
      private bool InnerColorRow(int rowIndex) {
			var changed = base.ColorRow(rowIndex);
            if (!ReadOnly & changed) {
                Color rowBackColor = RowBackColor(rowIndex), rowForeColor = RowForeColor(rowIndex);
                Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(cell => {
                    if (cell.Displayed) {
                        // A read-only cell in an editable row or read-only column gets the
                        // disabled color. Otherwise, cells in the current row get the focus color
                        // unless they already show the error color, and all other cells get the
                        // row color.
                        cell.Style.BackColor = !ReadOnly && cell.ReadOnly && (cell.OwningColumn.ReadOnly || !cell.OwningRow.ReadOnly)
                            ? Theme.DisabledBackColor : CurrentRow != null && cell.RowIndex == CurrentRow.Index
                                ? cell.Style.BackColor == Theme.ErrorBackColor
                                    ? Theme.ErrorBackColor : Theme.FocusBackColor : rowBackColor;
                        // After styling, the column-specific dependent states are applied for the
                        // cell.
                        SetCellEnabled(cell.ColumnIndex, cell.RowIndex, rowForeColor, rowBackColor);
                    }
                });
            }
				return changed;
			}

      public override bool CanDeleteRow(int rowIndex) {
			// A row cannot be deleted when the row just above it holds a read-only tree; row 0
			// needs only the base check. The message shows on any refusal, including one from the
			// base check.
			bool canDelete = base.CanDeleteRow(rowIndex) && (rowIndex < 1 || !((TreeDetailVm)Rows[rowIndex - 1].DataBoundItem).IsReadOnly);
			if (!canDelete) {
				MessageBox.Show("Cannot delete re-measure tree.");
			}
			return canDelete;
		}

      protected override bool FocusCellAfterUpDown(DataGridViewCell suggestedCell) {
         return base.FocusCellAfterUpDown(suggestedCell);
      }

      /// <summary>
      /// Makes the entered row's tree the shared current tree detail. For current-visit rows and
      /// enterable cells, Global is then pointed at the child item matching the column, and the
      /// other two child selections are cleared.
      /// </summary>
      protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e) {
         base.OnCellEnter(sender, e);
         var treeDetail = (TreeDetailVm)Rows[e.RowIndex].DataBoundItem;
         Global.SetTreeDetail(treeDetail);
         if (treeDetail != null) {
            if (treeDetail.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current)) {
               var cell = this[e.ColumnIndex, e.RowIndex];
               _EnteredCell = ReadOnly || !cell.ReadOnly;
               if (_EnteredCell) {
                  var dataPropertyName = Columns[e.ColumnIndex].DataPropertyName;
                  if (dataPropertyName == _ANOMALY_PROPERTY) {
                     _curAnomalyCode = treeDetail.MeasurementAnomaly;
                  }

                  var isDamageAgent = dataPropertyName.StartsWith(_DAMAGE_PROPERTY_PREFIX);
                  var isSeverityRating = dataPropertyName.StartsWith(_DAMAGE_SEVERITY_PROPERTY_PREFIX);
                  if (isDamageAgent || isSeverityRating) {
                     // The item index is the property name's last character; for example,
                     // "SeverityRatingValue2" gives 2. An index past the existing damages selects
                     // no damage.
                     var index = int.Parse(dataPropertyName.Last().ToString());
                     Global.TreeDamage = TreeDamages != null && index < TreeDamages.Count ? TreeDamages[index] : null;
                     Global.LogAssessment = null;
                     Global.TreeLossIndicator = null;
                     if (isDamageAgent) {
                        _prevDamageCode = this[e.ColumnIndex, e.RowIndex].Value == null ? null : this[e.ColumnIndex, e.RowIndex].Value.ToString();
                     }
                     if (isSeverityRating) {
                        // The severity tooltip reads the damage agent code from the column to its
                        // left and lists the ratings allowed for it under the site purpose.
                        if (this[e.ColumnIndex - 1, e.RowIndex].Value != null) {
                           ToolTip.Set("Valid Ratings:" + LookupCache.DamageAgentAllowedValuesDescription(this[e.ColumnIndex - 1, e.RowIndex].Value.ToString(), DataGlobal.SitePurpose.Value));
                        }
                     }
                  } else if (dataPropertyName.StartsWith(_TREE_LOSS_INDICATOR_PROPERTY_PREFIX)) {
                     var index = int.Parse(dataPropertyName.Last().ToString());
                     // Same index rule for loss indicators: an index past the existing list
                     // selects no indicator.
                     Global.TreeLossIndicator = index < TreeLossIndicators.Count ? TreeLossIndicators[index] : null;
                     Global.LogAssessment = null;
                     Global.TreeDamage = null;
                  } else if (dataPropertyName.StartsWith(_LOG_ASSESSMENT_PROPERTY_PREFIX)) {
                     var index = int.Parse(dataPropertyName.Last().ToString());
                     Global.LogAssessment = LogAssessments != null && index < LogAssessments.Count ? LogAssessments[index] : null;
                     Global.TreeDamage = null;
                     Global.TreeLossIndicator = null;
                  } else {
                     Global.LogAssessment = null;
                     Global.TreeDamage = null; 
                     Global.TreeLossIndicator = null;
                  }
               }
            }
         }
      }

	   /// <summary>
	   /// Applies only to ground call sites. Example: "PTH" enables Microscope Age but disables
	   /// Missed Years and both prorated cells, while a blank measure disables all four.
	   /// </summary>
	   private void EnableForAgeMeasure(string ageMeasure, int rowIndex) {

		   if (IsGroundCall) {
			   Color rowBackColor = RowBackColor(rowIndex), rowForeColor = RowForeColor(rowIndex);
			   
			   bool enable = !(ageMeasure).IsNullOrWhiteSpace();

			   ToggleCellEnabledState(this["Microscope Age", rowIndex], enable, rowForeColor, rowBackColor);

			   bool missedYearsEnabled = enable && ageMeasure != "CRC"
			                                    && ageMeasure != "PTH"
			                                    && ageMeasure != "ROT"
			                                    && ageMeasure != "WHO";
			   ToggleCellEnabledState(this["Missed Years", rowIndex], missedYearsEnabled, rowForeColor, rowBackColor);

			   bool proratedEnable = enable && ageMeasure != "NOP"
			                                && ageMeasure != "PTH"
			                                && ageMeasure != "NOC"
			                                && ageMeasure != "WHO";
			   ToggleCellEnabledState(this["Prorated Length", rowIndex], proratedEnable, rowForeColor, rowBackColor);
			   ToggleCellEnabledState(this["Prorated Ring Count", rowIndex], proratedEnable, rowForeColor, rowBackColor);
		   }
	   }

		public bool SuppressCellValueChanged { get; set; }

		/// <summary>
		/// Reacts to an edit in a current-visit row. The switch updates dependent cells and shared
		/// state for the changed property, most cases flag the leading-species calculation for
		/// recalculation, and edits at or right of the first non-frozen column then refresh the
		/// row's enabled states.
		/// </summary>
		protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e) {
			base.OnCellValueChanged(sender, e);
			// Header-row notifications carry a negative row index and are ignored.
			if (e.RowIndex < 0) { return; }

			var td = Rows[e.RowIndex].DataBoundItem as TreeDetailVm;
			if (e.RowIndex < RowCount && e.ColumnIndex < ColumnCount && td != null) {
				if (td.SiteVisitId == Global.SiteVisitId) {

					var propertyName = Columns[e.ColumnIndex].DataPropertyName;

					switch (propertyName) {
						case _SPECIES_PROPERTY:
							DomainProcessor.SetSpeciesWasChanged(Global.TreeDetail, PlotMeasurement);
							// After a new tree's first species character, the caret is placed
							// after it with nothing selected, so typing continues the code.
							if (td.IsNew && (td.Species).IsNullOrWhiteSpace() == false && td.Species.Length == 1) {
								var txt = (TextBox)EditingControl;
								txt.SelectionLength = 0;
								txt.SelectionStart = 1;
							}
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "Azimuth":
							CopyPreviousVisitSector(e.RowIndex);
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "TotalHeight":
						case "DistanceTarget":
						case "CrownClass":
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "BrokenTop":
							var val = this[e.ColumnIndex, e.RowIndex].Value;
							var value = val == null ? null : val.ToString();
							// The cell right of BrokenTop is enabled for any non-null value other
							// than "N", and disabled otherwise.
							ToggleCellEnabledState(this[e.ColumnIndex + 1, e.RowIndex], value != "N" && value != null, RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "Diameter":
							OnOutOfPlotChanged(e.RowIndex);
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "Slope":
						case "SlopeDistance":
						case "Distance":
							// A distance with neither a slope nor a slope distance is cleared
							// before the out-of-plot check runs.
							if (td.Distance.HasValue && !td.Slope.HasValue && !td.SlopeDistance.HasValue) {
								td.Distance = null;
							}
							OnOutOfPlotChanged(e.RowIndex);
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							CopyPreviousVisitSector(e.RowIndex);
							break;
						case "Layer":
							var layerValue = this[e.ColumnIndex, e.RowIndex].Value;
							if (layerValue != null) {
								var code = layerValue.ToString();
								if (!code.IsNullOrWhiteSpace()) {
									// Entering a layer code marks the ocular layer with that code
									// as no longer a placeholder. SingleOrDefault throws if two
									// layers share a code.
									var ocLayerVm = OcularLayerVms.SingleOrDefault(vm => vm.Code == code);
									if (ocLayerVm != null) {
										ocLayerVm.OcularLayer.IsPlaceHolder = false;
									}
								}
							}
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "Number":
							// An emptied tree number outside undo refocuses the cell. The nested
							// BeginInvoke makes the tooltip appear only after that focus change
							// has run.
							if (!Undoing && this[e.ColumnIndex, e.RowIndex].Value == null) {
								BeginInvoke(new Action(() => {
											CurrentCell = this[e.ColumnIndex, e.RowIndex];
											BeginInvoke(new Action(() => ToolTip.Set("A tree number must be entered!", ErrorType.None)));
										}
									));
							}
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;

						case "SetLeadingSpeciesType":
							// Finds this tree in a fresh leading-species calculation for the
							// current visit. Its LeadingCode decides which of the three flags
							// takes the Y/N answer, then the Tree Site Types cell is reloaded from
							// the view model and repainted.
							var ls = LeadingSpeciesCalculator.Calculate(SiteVisitSequence.Current, null).SingleOrDefault(vm => vm.TreeMeasurementInstanceId == td.Id);
							if (ls != null) {
								var yes = td.SetLeadingSpeciesType.IsYes();
								switch (ls.LeadingCode) {
									case "L":
										td.IsLeadingSpeciesTree = yes;
										break;
									case "S":
										td.IsSecondSpeciesTree = yes;
										break;
									case "O":
										td.IsOtherTree = yes;
										break;
								}
								this["Tree Site Types", e.RowIndex].Value = td.TreeSiteTypes;
								InvalidateCell(this["Tree Site Types", e.RowIndex]);
							}
							break;

						case "TreeExtantStance":
							// Outside ground call, a stance that disables crown class writes the
							// does-not-apply value into that cell. Height to live crown is cleared
							// and disabled in the same way when its column exists and
							// only-site-trees mode is off.
							if (!IsGroundCall) {
								var stanceValue = this[e.ColumnIndex, e.RowIndex].Value;
								var stance = stanceValue == null ? null : stanceValue.ToString();
								var enable = base.DomainProcessor.TreeCrownClassEnabled(stance, td.MeasurementAnomaly);
								if (!enable) {
									this[_colCcName, e.RowIndex].Value = StringConstants.DOES_NOT_APPLY;
								}
								ToggleCellEnabledState(this[_colCcName, e.RowIndex], enable, RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
								if (!Global.OnlyShowSiteTrees) {
									if (Columns.Cast<DataGridViewColumn>().Any(c => c.Name == _colHtToLcName)) {
										var htLc = DomainProcessor.TreeHeightToLiveCrownEnabled(stance, td.MeasurementAnomaly);
										if (!htLc) {
											this[_colHtToLcName, e.RowIndex].Value = null;
										}
										ToggleCellEnabledState(this[_colHtToLcName, e.RowIndex], htLc, RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
									}
								}
							}
							LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
							break;
						case "AgeMeasure":
							EnableForAgeMeasure((string)this[e.ColumnIndex, e.RowIndex].Value, e.RowIndex);
							break;
						case _ANOMALY_PROPERTY:
							if (Global.TreeDetail != null) {
								// An empty anomaly cell gives a null code.
								var anomalyCode = this[e.ColumnIndex, e.RowIndex].Value?.ToString();
								// For an empty anomaly or Z, a blank species is copied from the
								// row above, and a blank tagging sector is filled by
								// CopyPreviousVisitSector.
								if (EnumExtension.IsEmptyTreeAnomalyCode(anomalyCode) || anomalyCode == "Z") {
									var columns = Columns.Cast<DataGridViewColumn>();
									if (Global.TreeDetail.Species.IsNullOrEmpty() && e.RowIndex > 0) {
										var speciesColumnIndex = columns.Single(col => col.DataPropertyName == _SPECIES_PROPERTY).Index;
										if (this[speciesColumnIndex, e.RowIndex - 1].Value != null) {
											var species = this[speciesColumnIndex, e.RowIndex - 1].Value.ToString();
											Global.TreeDetail.Species = species;
										}
									}
									CopyPreviousVisitSector(e.RowIndex);
								}
								if (anomalyCode == "Z") {
									// A Z anomaly needs confirmation. On accept the row's child
									// groups are force-refreshed. On decline the anomaly reverts
									// to the code captured on cell entry or in SelectCell.
									Global.HandleZmodeChange(Parent, _curAnomalyCode, () => { SetRowDamageLossLogsEnabledState(e.RowIndex, this.CurrentCell, td, true);
										InvalidateRow(e.RowIndex);
									}, () => { td.MeasurementAnomaly = _curAnomalyCode; });
									break;
								}
								// Any other anomaly refreshes the child group states without
								// forcing, then clears early-tree properties for the new mode.
								SetRowDamageLossLogsEnabledState(e.RowIndex, this.CurrentCell, td, false);
								DomainProcessor.ClearEarlyTreePropertiesForMode(anomalyCode, Global.TreeDetail);
							}
							break;
						case "DamageAgent0":
						case "DamageAgent1":
						case "DamageAgent2":
						case "DamageAgent3":
						case "DamageAgent4":
							var damageAgentValue = this[e.ColumnIndex, e.RowIndex].Value;
							var damageCode = damageAgentValue == null ? null : damageAgentValue.ToString().Trim();
							// Choosing O when the tree already has more than one damage or any
							// loss indicator asks before clearing. Yes replaces all damages with a
							// single O damage for this tree and empties the loss indicators; no
							// restores the previous code.
							if (damageCode == "O") {
								if (Global.TreeDetail.TreeDamages.Count > 1 || Global.TreeDetail.TreeLossIndicators.Any()) {
									// _updatingDamageCode is true while the accepted clear runs,
									// so changes raised by it do not prompt again.
									if (!_updatingDamageCode) {
										if (Msg.YN("Do you want to clear existing Damage and Loss for this tree?")) {
											_updatingDamageCode = true;
											Global.TreeDetail.TreeDamages.Clear();
											Global.TreeDamage = new TreeDamage { DamageAgent = "O", TreeMeasurementId = Global.TreeDetail.Id };
											Global.TreeDetail.TreeDamages.Add(Global.TreeDamage);
											Global.TreeLossIndicator = null;
											Global.TreeDetail.TreeLossIndicators.Clear();
										}
										else {
											CurrentCell.Value = _prevDamageCode;
										}
										SetRowDamageLossLogsEnabledState(e.RowIndex, null, Global.TreeDetail, true);
										_updatingDamageCode = false;
									}
								}
							}
							// The selected damage has its severity rating cleared whenever its
							// agent is O.
							if (Global.TreeDamage != null && Global.TreeDamage.DamageAgent == "O") {
								Global.TreeDamage.SeverityRatingValue = null;
							}
							break;
					}

               // Edits in columns left of the first non-frozen column do not trigger the full row
               // refresh.
               if (e.ColumnIndex >= _StartColIndex) {
                  SetRowCellsEnabledState(e.RowIndex, this[e.ColumnIndex, e.RowIndex]);
               }
            }
         }
      }

      /// <summary>
      /// Writes to Global.TreeDetail, which row and cell entry set to this row's tree. A blank
      /// tagging sector takes the value of the row directly above when that row has one; the loop
      /// stops at once in that case, so no earlier row is read.
      /// </summary>
      private void CopyPreviousVisitSector(int rowIndex) {
         var columns = Columns.Cast<DataGridViewColumn>();
         if (Global.TreeDetail.TaggingSectorNumber.IsNull() && rowIndex > 0) {
            var sectorColumnIndex = columns.Single(col => col.DataPropertyName == _TAGGING_SECTOR_PROPERTY).Index;

            if (this[sectorColumnIndex, rowIndex - 1].Value != null) {
               var prevRowIndex = rowIndex - 1;
               for (; this[sectorColumnIndex, prevRowIndex].Value == null && prevRowIndex > 0; prevRowIndex--) { }
               if (this[sectorColumnIndex, prevRowIndex].Value != null) {
                  Global.TreeDetail.TaggingSectorNumber = (int)this[sectorColumnIndex, prevRowIndex--].Value;
               }
            }
         }
      }

      /// <summary>
      /// Read-only cells and only-site-trees mode return true at once, without base handling. Tool
      /// columns queue their dialog and return true. Other columns return base.OnEnterKey's result.
      /// </summary>
      public override bool OnEnterKey() {
         if (CurrentCell == null) { return false; }
         var performDefault = CurrentCell.ReadOnly || Global.OnlyShowSiteTrees;
         if (!performDefault) {
            int currentCellRowIndex = CurrentCell.RowIndex;
            string dataPropertyName = Columns[CurrentCell.ColumnIndex].DataPropertyName;
            switch (dataPropertyName) {
               case "AgeCorrection":
                  performDefault = true;
                  BeginInvoke(new Action(() => {
                        Injector.Resolve<AgeCorrectionDlg>().ShowDialog();
                     }
                  ));
                  break;
               case "Diameter":
                  performDefault = true;
                  // Only variable-radius plots open the in/out dialog. After it closes, the row's
                  // out-of-plot change is applied.
                  if (PlotCluster.IsVariableRadius) {
                     BeginInvoke(new Action(() => {
                           Injector.Resolve<IInOutCalcDlg>().ShowDialog();
                           OnOutOfPlotChanged(CurrentCell.RowIndex);
                        }));
                  }
                  break;
               case "RemainingBarkPercent":
                  performDefault = true;
                  BeginInvoke(new Action(() => {
                        // The row's diameter must be set. The pending edit is committed before the
                        // bark dialog opens, so the dialog sees the entered values.
                        if (this[currentCellRowIndex].Diameter != null) {
                           Commit();
                           Injector.Resolve<IRemainingBarkCalcDlg>().ShowDialog();
                        } else {
                           ToolTip.Set("Enter DBH before calculating Remaining Bark %.", ErrorType.None);
                        }
                     }
                  ));
                  break;
					case "HeightToLiveCrown":
					case "TotalHeight":
						performDefault = true;
						BeginInvoke(new Action(() => {
							// Passes whether the current row's tree is read-only as the dialog's
							// isReadOnly argument.
							var selectedRowIndex = ((CurrentRow.Index >= 0) && Collection[CurrentRow.Index].IsReadOnly);
							var dlgHeightCalc = 
								Injector.Resolve<HeightCalcDlg>(
									Injector.IsParameter(selectedRowIndex, "isReadOnly"));
							dlgHeightCalc.ShowDialog();	
						}
						));
						break;
               default:
                  if (dataPropertyName.Contains(_PERCENT_SOUND_BASE_NAME)) {
						 performDefault = true;
                     BeginInvoke(new Action(() => {
                           // The log index is the property name's last character. Past the
                           // existing logs, a new LogAssessment with PercentSound 100 stands in,
                           // and only a log with a positive length opens the dialog.
                           var index = Convert.ToInt32(dataPropertyName.Last().ToString());
                           LogAssessment l;
                           if (index >= LogAssessments.Count) {
                              l = new LogAssessment { PercentSound = 100 };
                           }
                           else {
                              l = LogAssessments[index];
                           }
                           if ((l.Length ?? 0) > 0) {
                              var isReadOnly = Global.TreeDetail != null && Global.TreeDetail.IsReadOnly;

                              var netFactorDlg = Injector.Resolve<INetFactorDlg>(
                                                                                 Injector.IsParameter(l, "logAssessment"),
                                                                                 Injector.IsParameter(isReadOnly, "isReadOnly"));
                              netFactorDlg.ShowDialog();
                              _PercentSoundCell = CurrentCell;
                              _PercentSound = netFactorDlg.PercentSound;
                           }
                           else {
                              ToolTip.Set("Enter log length to calculate Net Factor.", ErrorType.None, false);
                              Msg.Warn("Enter log length to calculate Net Factor.");
                           }
                        }
                     ));
                  }
                  break;
            }

            if (!performDefault) {
               performDefault = base.OnEnterKey();
            }
         }
         return performDefault;
      }

      /// <summary>
      /// After the base commit, an editable grid puts the current row's log assessments back in
      /// sequence when that collection changed.
      /// </summary>
      public override bool Commit() {
         var committed = base.Commit();
         if (CurrentCell != null && !Metadata.ReadOnly) {
            EnsureCurrentRowLogSequence(CurrentCell.RowIndex);
         }
         return committed;
      }

      /// <summary>
      /// Any item change marks the plot cluster's measurement status dirty.
      /// </summary>
      protected override void OnItemChanged(int index, TreeDetailVm item) {
         base.OnItemChanged(index, item);
         if (PlotCluster != null) { PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus); }
      }

      /// <summary>
      /// The new item is initialized before base handling and then added to Global.TreeDetails.
      /// That list is rebuilt sorted by most recent visit first, then measurement type, tagging
      /// sector and tree number. The item becomes the current tree detail and joins the plot
      /// measurement's list, so PlotMeasurement and PlotCluster must be set.
      /// </summary>
      protected override void OnItemAdded(int index, TreeDetailVm item) {
			Global.InitializeTreeDetailVm(PlotMeasurementType, Collection, index, item);
         base.OnItemAdded(index, item);
         Global.TreeDetails.Add(item);
         Global.TreeDetails = Global.TreeDetails.OrderByDescending(vm => Global.GetSiteVisitSequence(vm.SiteVisitId)).ThenBy(vm => vm.PlotMeasurementType).ThenBy(vm => vm.TaggingSectorNumber).ThenBy(vm => vm.Number).ToIdSelfTrackingCollection(false);
         LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
         Global.SetTreeDetail(item);
         PlotMeasurement.TreeDetailVms.Add(item);
		 Log.Debug(string.Format("Adding tree #{0} treeId-{1} measureId:{2} plotMeasureId={3} to Grid.PlotMeasurement",item.Number, item.TreeId,item.TreeMeasurementId,item.PlotMeasurementId) );
         PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus);
      }

      /// <summary>
      /// Removes a tree from PlotMeasurement.TreeDetailVms. This is the one recorded by
      /// DeleteCurrentRow, or otherwise the list's last entry when the grid now holds fewer items
      /// than that list.
      /// </summary>
      protected override void OnItemDeleted(int index) {
         if (_justDeletedTreeMeasurementId != null) {
            var t = PlotMeasurement.TreeDetailVms
                                   .FirstOrDefault(vm => vm.TreeMeasurementId == _justDeletedTreeMeasurementId);
            _justDeletedTreeMeasurementId = null;
            PlotMeasurement.TreeDetailVms.Remove(t);
         } else if (Collection.Count < PlotMeasurement.TreeDetailVms.Count) {
             //we are deleting more than the last row in the grid
             TreeDetailVm t = PlotMeasurement.TreeDetailVms.Last();
             if (t != null) {
                 PlotMeasurement.TreeDetailVms.Remove(t);
             }
         }
         base.OnItemDeleted(index);
         LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
         PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus);
      }

      /// <summary>
      /// The id is recorded before base deletion so OnItemDeleted can find the same tree.
      /// </summary>
      protected override void DeleteCurrentRow() {
         _justDeletedTreeMeasurementId = (CurrentRow.DataBoundItem as TreeDetailVm).TreeMeasurementId.Value;
         base.DeleteCurrentRow();
      }

      public override void OnLoad() {
          //This must be set before OnLoad is called since SetSectionMembers is called from OnLoad
		 
			if (PlotMeasurement != null && PlotMeasurement.IsVariableRadius) {
				// Variable-radius plots give the diameter column a tool (Enter opens the in/out
				// dialog), hide the tagging sector column when present and make target distance
				// read-only.
				Metadata.Columns.First(c => c.Property == "Diameter").HasTool = true;

				var taggingSectorNumberMetadata = Metadata.Columns.SingleOrDefault(col => col.Property == _TAGGING_SECTOR_PROPERTY);

				//not all metadatas have tagging sector in grid metadata... it is optional.
				if ((taggingSectorNumberMetadata != null) && (taggingSectorNumberMetadata.ColumnVisibility != ColumnVisibility.Hidden)) {
					taggingSectorNumberMetadata.ColumnVisibility = ColumnVisibility.Hidden;
				}

				Metadata.Columns.Single(c => c.Property == "DistanceTarget").ReadOnly = true;

				_firstSectionFirstColumnName = _SPECIES_PROPERTY;

		 }


		  // The first-section first column is species for ground call sites and tagging sector
		  // otherwise.
		  _firstSectionFirstColumnName = IsGroundCall ? _SPECIES_PROPERTY : _TAGGING_SECTOR_PROPERTY;



		  base.OnLoad();

        // _StartColIndex becomes the first non-frozen column's index, or 0 when every column is
        // frozen.
        var col = Columns.Cast<DataGridViewColumn>().FirstOrDefault(column => !column.Frozen);
        _StartColIndex = col == null ? 0 : col.Index;
        if (Global.SelectingSiteTreeCandidates) {
           AllowUserToAddRows = false;
           AllowUserToDeleteRows = false;
        }


		  // Child groups are built from the columns that base OnLoad created, so this call must
		  // come after it and before any damage, loss or log enabling.
		  InitChildGroups();

		  if (Global.SelectingSiteTreeCandidates) {
            // During site tree candidate selection, each tree's SetLeadingSpeciesType is seeded
            // through ToYorN from whether any of its three leading-species flags is true.
            BeginInvoke(new Action(() => {
		           Collection.ForEach(td => {
                     td.SetLeadingSpeciesType =
                        (
                           (td.IsOtherTree ?? false)
                           || (td.IsSecondSpeciesTree ?? false)
                           || (td.IsLeadingSpeciesTree ?? false)
                        ).ToYorN();
                  }
		           );
               }
                  ));
        }
		 
		 
		}

		/// <summary>
		/// Acts only when the tree reports an out-of-plot change. It recolors the row and clears
		/// the flag; for a tree now out of plot that is not an out-of-plot sample tree, it drops
		/// the tree's non-out validation results from Global and reports each removal.
		/// </summary>
		private void OnOutOfPlotChanged(int rowIndex) {
			var tree = Rows[rowIndex].DataBoundItem as TreeDetailVm;
			if ((tree != null) && tree.IsOutOfPlotChanged) {
				ColorRow(rowIndex);
				tree.IsOutOfPlotChanged = false;
				if (tree.IsOutOfPlot.IsTrue() && !tree.IsOutOfPlotSampleTree) {
					Global.NonOutBvrsForTree(tree).ForEach(v => {
						Global.ValidationResults.Remove(v);
						_validationChange.Removed(v);
					});
				}
				Refresh();
			}
		}

      /// <summary>
      /// The tree's log assessments are reordered only when that collection is dirty.
      /// </summary>
      private void EnsureCurrentRowLogSequence(int rowIndex) {
         var tree = Rows[rowIndex].DataBoundItem as TreeDetailVm;
         if (tree != null && tree.LogAssessments != null && tree.LogAssessments.IsDirty) {
            DomainProcessor.EnsureCorrectLogSequence(tree.LogAssessments);
         }
      }

      /// <summary>
      /// Skipped while an item is being deleted and in read-only metadata.
      /// </summary>
      protected override void OnRowLeave(object sender, DataGridViewCellEventArgs e) {
         if (!Metadata.ReadOnly && !_DeletingItem && Rows[e.RowIndex].DataBoundItem as TreeDetailVm != null) {
            EnsureCurrentRowLogSequence(e.RowIndex);
         }
         base.OnRowLeave(sender, e);
      }

      /// <summary>
      /// Entering a row makes its tree current and recomputes the whole row's enabled states.
      /// </summary>
      protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e) {
         base.OnRowEnter(sender, e);
         Global.SetTreeDetail((TreeDetailVm)Rows[e.RowIndex].DataBoundItem);
         SetRowCellsEnabledState(e.RowIndex, null);
      }

      /// <summary>
      /// Once the columns match the metadata and include BrokenTopValue, each bound row with a
      /// non-read-only tree gets Remaining Bark Percent enabled only when its diameter has a value.
      /// If the added row is unbound or a placeholder, the row above (row 0 for the first row) is
      /// refreshed after the event.
      /// </summary>
      protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
         base.OnRowsAdded(sender, e);
         if (ColumnCount == _Metadata.Columns.Count) {
            if (_Metadata.Columns.Any(col => col.Name == "BrokenTopValue")) {
               Rows
                     .Cast<DataGridViewRow>()
                     .Take(Collection.Count)
                     .ForEach(row => {
                                 var foreColor = RowForeColor(row.Index);
                                 var backColor = RowBackColor(row.Index);
                                 var td = Collection[row.Index];
                                 if (td.IsReadOnly == false) {
                                    ToggleCellEnabledState(this["RemainingBarkPercent", row.Index], td.Diameter.HasValue, foreColor, backColor);
                                 }
                              }
                           );
            }
         }

         EndCurrentCellEdit();
         if (Rows[e.RowIndex].DataBoundItem == null || ((ISelfTracking)Rows[e.RowIndex].DataBoundItem).IsPlaceHolder) {
            if (e.RowIndex >= 0) {
               BeginInvoke(new Action(() => {
                        SetRowCellsEnabledState(e.RowIndex == 0 ? 0 : e.RowIndex - 1, null);
                     }
                  ));
            }
         }
      }

      private Color InnerRowBackColor(SiteVisitSequence siteVisitSequence, TreeDetailVm treeDetailVm, Color defaultRowColor) {
         if (treeDetailVm != null) {
            switch (siteVisitSequence) {
               case SiteVisitSequence.Previous: return Theme.PreviousSequenceBackColor;
               case SiteVisitSequence.Current:
						if (!treeDetailVm.IsAOutOfPlotTree && !((DataGlobal.SitePurpose.IsGroundCall() && (treeDetailVm.CrownClass == "I" || treeDetailVm.CrownClass == "S"))) &&
							 (DataGlobal.SitePurpose.IsPsp() || !treeDetailVm.IsInvalidTaggingSectorAzimuth)) {
							if (!treeDetailVm.IsSiteTree) {
								return defaultRowColor;
							}
							return Theme.SiteTreeBackColor;
					  	}
						if (!treeDetailVm.IsSiteTree) {
							return Theme.OutOfPlotTreeBackColor;
						}
						
						return Theme.OutOfPlotTreeAndSiteTreeBackColor;
					default: return Theme.OldestSequenceBackColor;
            }
         }
         return defaultRowColor;
      }

		/// <summary>
		/// Because &amp;&amp; binds before ||, other rows are colored only when bound, and the
		/// current-cell row keeps the current-sequence color. As a side effect, every colored row
		/// is made read-only unless its tree belongs to the current visit; an unbound row counts as
		/// current.
		/// </summary>
		protected override Color RowBackColor(int rowIndex) {
         Color rowBackColor = Theme.CurrentSequenceBackColor;
         //On first load, CurrentCell property is always null because user hasn't entered grid yet.
         if (CurrentCell == null || CurrentCell.RowIndex != rowIndex && this.Rows[rowIndex].DataBoundItem != null) {
            var treeDetailVm = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
            var sequence = treeDetailVm == null ? SiteVisitSequence.Current : Global.GetSiteVisitSequence(treeDetailVm.SiteVisitId);
            Rows[rowIndex].ReadOnly = sequence != SiteVisitSequence.Current;
            // The all-plots view uses the read-only color as its default. Otherwise the base color
            // is used, replaced by the visit-based color when the grid is editable.
            if (Global.ShowTreesForAllPlots && !Global.OnlyShowSiteTrees) {
               rowBackColor = InnerRowBackColor(sequence, treeDetailVm, Theme.ReadOnlyBackColor);
            } else {
               rowBackColor = base.RowBackColor(rowIndex);

               if (!base.ReadOnly)
               {
                  rowBackColor = InnerRowBackColor(sequence, treeDetailVm, Theme.CurrentSequenceBackColor);
               }
            }
         }
         return rowBackColor;
      }

		protected override Color RowForeColor(int rowIndex) {
			Color rowForeColor = base.RowForeColor(rowIndex);
         TreeDetailVm treeDetailVm = (TreeDetailVm)this.Rows[rowIndex].DataBoundItem;
         if (treeDetailVm != null) {
             if (treeDetailVm.IsAOutOfPlotTree ||
                 treeDetailVm.IsSiteTree ||
                 (!DataGlobal.SitePurpose.IsPsp() && treeDetailVm.IsInvalidTaggingSectorAzimuth) ||
                 (DataGlobal.SitePurpose.IsGroundCall() && (treeDetailVm.CrownClass == "I" || treeDetailVm.CrownClass == "S"))
                 )
             {
                 rowForeColor = (CurrentCell != null && rowIndex == CurrentCell.RowIndex
                        || Global.GetSiteVisitSequence(treeDetailVm.SiteVisitId) != SiteVisitSequence.Current)
                                                 ? Theme.ForeColor : Theme.ReverseForeColor;
             }
         }
         return rowForeColor;
      }

		/// <summary>
		/// After base selection, a validation target in a damage, loss or log column is selected in
		/// the row whose tree has the instance id, or the last row if none matches. The cell is
		/// found by property name, then by column name. An anomaly target records the current code
		/// for a Z revert.
		/// </summary>
		protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult) {
			 base.SelectCell(property, instanceId, validationResult);
			 if (property.StartsWith(_DAMAGE_PROPERTY_PREFIX) || property.StartsWith(_DAMAGE_SEVERITY_PROPERTY_PREFIX)) {
				 var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.DataBoundItem != null && ((TreeDetailVm) r.DataBoundItem).Id == instanceId)
					           ?? Rows.Cast<DataGridViewRow>().Last();
				 var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);
				 CurrentCell = cell ?? row.Cells[property];
				 CurrentCell.Selected = true;
			 }
			 else if (property.StartsWith(_TREE_LOSS_INDICATOR_PROPERTY_PREFIX)) {
				 var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.DataBoundItem != null && ((TreeDetailVm)r.DataBoundItem).Id == instanceId)
											 ?? Rows.Cast<DataGridViewRow>().Last();
				 var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);
				 CurrentCell = cell ?? row.Cells[property];
				 CurrentCell.Selected = true;
			 }
			 else if (property.StartsWith(_LOG_ASSESSMENT_PROPERTY_PREFIX)) {
				 var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.DataBoundItem !=  null && ((TreeDetailVm)r.DataBoundItem).Id == instanceId)
					           ?? Rows.Cast<DataGridViewRow>().Last();
				 var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);
				 CurrentCell = cell ?? row.Cells[property];
				 CurrentCell.Selected = true;
			 }
			 else if (property == _ANOMALY_PROPERTY) {
				 _curAnomalyCode = Global.TreeDetail.MeasurementAnomaly;
			 }

		 }

		/// <summary>
		/// Applies one column's dependent states, and does nothing for unbound rows or in stem-map
		/// entry mode. Diameter drives Remaining Bark Percent; the site tree selection columns
		/// follow the tree's CanSet flags; stance drives height to live crown and crown class.
		/// </summary>
		protected void SetCellEnabled(int columnIndex, int rowIndex, Color foreColor, Color backColor) {
            if (Rows[rowIndex].DataBoundItem != null) {
               if (InStemMapEntryMode) {
                  return;
               }
               var treeDetail = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
				  var propertyName = Columns[columnIndex].DataPropertyName;
				  switch (propertyName) {
                  case "Diameter":
                     if (!Columns.Cast<DataGridViewColumn>().Any(col => col.Name == "Remaining Bark Percent")) {break;}
                     ToggleCellEnabledState(this["Remaining Bark Percent", rowIndex], this[columnIndex, rowIndex].Value != null, foreColor, backColor);
                     break;
                  case "SetTopHeightTree":
                        if (Global.SelectingSiteTreeCandidates) {
                           ToggleCellEnabledState(this[columnIndex, rowIndex], 
                                                  treeDetail != null && ((TreeDetailVm)treeDetail).CanSetTopHeightTree, 
                                                  foreColor, 
                                                  backColor);
                        }
                     break;
                  case "SetLeadingSpeciesType":
                        if (Global.SelectingSiteTreeCandidates) {
                           ToggleCellEnabledState(this[columnIndex, rowIndex], 
                                                  treeDetail != null && ((TreeDetailVm)treeDetail).CanSetSiteTypeForTree, 
                                                  foreColor, 
                                                  backColor);
                        }
                     break;
                  case "TreeExtantStance":
                     if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == _colHtToLcName) && !Global.OnlyShowSiteTrees && !IsGroundCall) {
                        string value = (string)this[columnIndex, rowIndex].Value;
                        ToggleCellEnabledState(this[_colHtToLcName, rowIndex], DomainProcessor.TreeHeightToLiveCrownEnabled(value, treeDetail.MeasurementAnomaly), foreColor, backColor);
                        ToggleCellEnabledState(this[_colCcName, rowIndex], DomainProcessor.TreeCrownClassEnabled(value, treeDetail.MeasurementAnomaly), foreColor, backColor);
                     }
                     break;
                  case "AgeMeasure":
			               EnableForAgeMeasure((string)this[columnIndex, rowIndex].Value, rowIndex);

                     break;
               }
            }
      }

      public bool InStemMapEntryMode { get; set; }

      /// <summary>
      /// A Z anomaly disables all loss, damage and log cells. An O damage disables loss and every
      /// damage cell except the first. Otherwise each group uses the fill rule in
      /// SetRowChildCellsEnabledState. It reads _childColumns directly, so InitChildGroups must
      /// have run.
      /// </summary>
      public void SetRowDamageLossLogsEnabledState(int rowIndex, DataGridViewCell changedCell, TreeDetailVm tree, bool forceRefreshColumns) {
         var hasAnomaly = tree.MeasurementAnomaly == TreeAnomalyCode.Z;
         var hasDmgO = tree.TreeDamages.Any(d => d.DamageAgent == DamageCode.O);
         SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Loss], null, hasAnomaly || hasDmgO ? TreeColumnGroupState.DisableAll : TreeColumnGroupState.Normal, forceRefreshColumns);
         SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Damage], null, hasAnomaly ? TreeColumnGroupState.DisableAll : hasDmgO ? TreeColumnGroupState.DisableAllButFirst : TreeColumnGroupState.Normal, forceRefreshColumns);
         SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Logs], null, hasAnomaly ? TreeColumnGroupState.DisableAll : TreeColumnGroupState.Normal, forceRefreshColumns);
      }

	   /// <summary>
	   /// Outside ground call and stem-map entry, a current-visit row takes one of three paths.
	   /// When IsEmptyTreeAnomalyCode holds, only AnomalyAllowedProperties stay editable; when the
	   /// anomaly cell just changed, all cells become writable and are recolored; otherwise the
	   /// full per-column rules apply. Unbound rows disable the columns after species, and ground
	   /// call rows use GroundCallSetRowCellsEnabledState.
	   /// </summary>
	   public virtual void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell) {
		   DataGridViewRow row = Rows[rowIndex];
		   Color foreColor = RowForeColor(rowIndex), backColor = RowBackColor(rowIndex);

		   TreeDetailVm tree = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
		   if (!IsGroundCall && !InStemMapEntryMode) {

			   // Walkthrough Code is disabled whenever the WalkthroughTree column is visible and
			   // that cell is still editable.
			   if (Columns.Cast<DataGridViewColumn>().Any(col => col.Visible && col.DataPropertyName == "WalkthroughTree") && this["Walkthrough Code", rowIndex].ReadOnly == false) {
				   ToggleCellEnabledState(this["Walkthrough Code", rowIndex], false, foreColor, backColor);
			   }

			   if (tree != null) {
				   if (tree.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current)) {

					   if (EnumExtension.IsEmptyTreeAnomalyCode(tree.MeasurementAnomaly)) {
						   var allowedCols = AnomalyAllowedProperties(tree.MeasurementAnomaly);
						   Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(c => {
							   ToggleCellEnabledState(c, allowedCols.Contains(c.OwningColumn.DataPropertyName), foreColor, backColor);
						   });

					   }
					   else if (changedCell != null && (changedCell.OwningColumn.DataPropertyName == _ANOMALY_PROPERTY)) {
						   Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(c => {
							   c.ReadOnly = false;
						   });
						   InnerColorRow(rowIndex);
					   }
					   else {
						   DataGridViewColumn speciesColumn = Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == _SPECIES_PROPERTY);
						   var isRemeasurementAnomaly = tree.MeasurementAnomaly == TreeAnomalyCode.P;
						   var isRemovedAnomaly = tree.MeasurementAnomaly == TreeAnomalyCode.F;
						   for (int index = Columns.Cast<DataGridViewColumn>().First(col => col.Visible).Index; index < ColumnCount; index++) {
							   // Number is disabled when the row above holds a read-only tree, the
							   // same condition CanDeleteRow refuses on.
							   if (Columns[index].DataPropertyName == "Number") {
								   if (rowIndex > 0 && ((TreeDetailVm)Rows[rowIndex - 1].DataBoundItem).IsReadOnly) {
									   ToggleCellEnabledState(this[index, rowIndex], false, foreColor, backColor);
								   }
							   }
							   else if (Columns[index].Index > speciesColumn.Index && Columns[index].DataPropertyName != "Distance") {
								   if ((isRemeasurementAnomaly && new[] { "DiameterSource", "ResidualCode", "WalkthroughTree" }.Contains(Columns[index].DataPropertyName))
									    || (isRemovedAnomaly && Columns[index].DataPropertyName == "WalkthroughTree")) {
									   ToggleCellEnabledState(this[index, rowIndex], false, foreColor, backColor);
								   }
								   else {
									   ToggleCellEnabledState(this[index, rowIndex], true, foreColor, backColor);
								   }
							   }

						   }

						   SetRowDamageLossLogsEnabledState(rowIndex, changedCell, tree, false);

						   DataGridViewCell treeExtantStanceValueCell = null;
						   if (Columns.Cast<DataGridViewColumn>().Any(c => c.Name == _colHtToLcName) && !Global.OnlyShowSiteTrees && !IsGroundCall) {
							   treeExtantStanceValueCell =
								   row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == "TreeExtantStance");
							   DataGridViewCell anomalyValueCell =
								   row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == _ANOMALY_PROPERTY);

							   if (treeExtantStanceValueCell != null && anomalyValueCell != null) {
								   bool enableCrownClass = DomainProcessor.TreeCrownClassEnabled(treeExtantStanceValueCell.Value as string, anomalyValueCell.Value as string);
								   if (!enableCrownClass) {

									   // The does-not-apply value is written while the item's
									   // tracking is switched off, then tracking is switched back
									   // on.
									   var selfTracking = row.DataBoundItem as ISelfTracking;
									   if (selfTracking != null) selfTracking.TrackingOff();
									   this[_colCcName, rowIndex].Value = StringConstants.DOES_NOT_APPLY;
									   if (selfTracking != null) selfTracking.TrackingOn();

									   if (!Global.OnlyShowSiteTrees) {
										   if (Columns.Cast<DataGridViewColumn>().Any(c => c.Name == _colHtToLcName)) {
											   bool enableHtLc = DomainProcessor.TreeHeightToLiveCrownEnabled(treeExtantStanceValueCell.Value as string, anomalyValueCell.Value as string);
											   if (!enableHtLc) {
												   this[_colHtToLcName, rowIndex].Value = null;
											   }
										   }
									   }
								   }

								   // Both cells are toggled from the same stance and anomaly cell
								   // values used for the crown class check.
								   ToggleCellEnabledState(this[_colHtToLcName, rowIndex], DomainProcessor.TreeHeightToLiveCrownEnabled(treeExtantStanceValueCell.Value as string, anomalyValueCell.Value as string), foreColor, backColor);
								   ToggleCellEnabledState(this[_colCcName, rowIndex], enableCrownClass, foreColor, backColor);
							   }
						   }

						   var diameterValueCell = row.Cells.Cast<DataGridViewCell>()
							   .SingleOrDefault(c => c.OwningColumn.DataPropertyName == "Diameter");

						   if (diameterValueCell != null) {
							   var remainingBarkValueCell = row.Cells.Cast<DataGridViewCell>()
								   .SingleOrDefault(c => c.OwningColumn.DataPropertyName == "RemainingBarkPercent");

							   if (remainingBarkValueCell != null) {
								   // Remaining bark is enabled when the diameter cell holds a
								   // value. The cast expects that value to be a float or null.
								   ToggleCellEnabledState(remainingBarkValueCell, ((float?)diameterValueCell.Value).HasValue, foreColor, backColor);
							   }
						   }

					   }
				   }
			   }
			   else {
				   // For an unbound row, every column after the first visible column right of
				   // species is disabled.
				   if (tree == null) {
					   var spCol = Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == _SPECIES_PROPERTY);
					   for (int index = Columns.Cast<DataGridViewColumn>().First(col => col.Index > spCol.Index && col.Visible).Index + 1; index < ColumnCount; index++) {
						   ToggleCellEnabledState(this[index, rowIndex], false, foreColor, backColor);
					   }
				   }
			   }
		   }
		   if (IsGroundCall) {
			   GroundCallSetRowCellsEnabledState(rowIndex, changedCell, foreColor, backColor);
		   }
	   }


	   /// <summary>
	   /// Does the indiv tree row need updates to spatial related for ground call tally plot fields?
	   /// </summary>
	   /// <param name="changedCell">
	   /// reference to the current data grid cell value that is changing
	   /// </param>
	   /// <remarks>
	   /// Currently updates the dependent cells for the Crown Class reference for a Ground Call  
	   /// 
	   /// </remarks>
	   private void GroundCallSetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell, Color foreColor, Color backColor) {
		   // On a full refresh or a Layer change, the crown class cell is disabled when the tree's
		   // layer is D. It is enabled otherwise, including for unbound rows.
		   if (changedCell == null || changedCell.OwningColumn.DataPropertyName == "Layer") {
			   var treeDetail = (TreeDetailVm) Rows[rowIndex].DataBoundItem;
			   var enableCrownClass = treeDetail != null && treeDetail.Layer == "D";
			   var crCol = Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "CrownClass").Index;
			   ToggleCellEnabledState(this[crCol, rowIndex], !enableCrownClass, foreColor, backColor);
		   }

		   // On a full refresh or an AgeMeasure change, microscope age is disabled for NOC, and
		   // missed years is disabled for NOC or PTH.
		   if (changedCell == null || changedCell.OwningColumn.DataPropertyName == "AgeMeasure") {
			   var treeDetail = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
			   if (treeDetail != null) {
				   var enable = treeDetail.AgeMeasure != "NOC";
				   ToggleCellEnabledState(this[
						Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "MicroscopeAge").Index, rowIndex],
					   enable, foreColor, backColor);

				   ToggleCellEnabledState(this[
						Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "AgeCoreMissedYears").Index, rowIndex],
					   enable && treeDetail.AgeMeasure != "PTH", foreColor, backColor);
			   }
		   }

	   }
		
	   #region child columns

	   /// <summary>
	   /// Filled lazily by ChildColumns. InitChildGroups then sets each group's start and end
	   /// column indexes.
	   /// </summary>
	   private Dictionary<ChildColumnName, ChildGroup> _childColumns;

	   private enum ChildColumnName {
		   Loss,
		   Damage,
		   Logs
	   }

      private enum TreeColumnGroupState {
         Normal,
         DisableAll,
         DisableAllButFirst,
      }

	   /// <summary>
	   /// One repeating column group. PropertiesPerGroup divides the visible matching columns by
	   /// NumGroups; for example, five damage agent and five severity columns give 10 / 5 = 2 cells
	   /// per group, and five loss indicator columns give 1.
	   /// </summary>
	   private class ChildGroup {
		   public ChildGroup() {
			   Columns = new List<DataGridViewColumn>();
		   }

		   public int NumColumns { get; set; }
		   public string[] ColumnPrefix { get; set; }
		   public int[] Index { get; set; }

		   public List<DataGridViewColumn> Columns { get; set; }
		   public int FirstIndex {
			   get { return Index.Length - 1; }
		   }
         public int NumGroups { get; set; }
         public int NumProperties { get; set; }

         public int PropertiesPerGroup { get  {return NumProperties /NumGroups;}}

		   public int StartIndex { get; set; }
		   public int EndIndex { get; set; }

	   }

	   private Dictionary<ChildColumnName, ChildGroup> ChildColumns
	   {
		   get {
			   // Each of the three groups is declared with five item groups. Damage matches two
			   // prefixes, so each of its groups pairs an agent with its severity.
			   return _childColumns ?? (_childColumns = new Dictionary<ChildColumnName, ChildGroup> {
             {ChildColumnName.Loss, new ChildGroup {ColumnPrefix = new [] {_TREE_LOSS_INDICATOR_PROPERTY_PREFIX}, NumGroups = 5}}, 
             {ChildColumnName.Damage, new ChildGroup {ColumnPrefix = new [] {_DAMAGE_PROPERTY_PREFIX, _DAMAGE_SEVERITY_PROPERTY_PREFIX}, NumGroups = 5}}, 
             {ChildColumnName.Logs, new ChildGroup {ColumnPrefix =  new [] {_LOG_ASSESSMENT_PROPERTY_PREFIX}, NumGroups = 5}}, 
         });
		   }
	   }


	   private void InitChildGroups() {
		   ChildColumns.ForEach(cc => {
			   InitChildGroup(cc.Value);
		   });
	   }

	   /// <summary>
	   /// Collects visible columns whose property starts with a group prefix, in reverse order, so
	   /// the first has the highest index (EndIndex) and the last the lowest (StartIndex). A group
	   /// with no visible columns gets -1 for both and is skipped later.
	   /// </summary>
	   private void InitChildGroup(ChildGroup cg) {
		   var columns = Columns.Cast<DataGridViewColumn>()
			   .Where(col => cg.ColumnPrefix.Any(prefix => col.Visible && col.DataPropertyName.StartsWith(prefix)))
			   .Reverse().ToList();
		   cg.NumProperties = columns.Count();

		   if (cg.NumProperties > 0) {
			   cg.StartIndex = columns.Last().Index;
			   cg.EndIndex = columns.First().Index;
		   }
		   else {
			   cg.StartIndex =  cg.EndIndex = -1;

		   }
	   }

	   /// <summary>
	   /// Returns at once for groups without visible columns, and when the changed cell lies
	   /// outside the group. Only current-visit rows are changed.
	   /// </summary>
	   private void SetRowChildCellsEnabledState(int rowIndex, ChildGroup childGroup, DataGridViewCell changedCell, TreeColumnGroupState groupState, bool forceRefreshFromBindings) {
		   if (childGroup.StartIndex < 0) {
			   return;
		   }
		   if (changedCell == null || childGroup.ColumnPrefix.Any(prefix => changedCell.OwningColumn.Visible && changedCell.OwningColumn.DataPropertyName.StartsWith(prefix))) {
			   TreeDetailVm treeDetail = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
				if (treeDetail != null) {
					if (treeDetail.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current)) {
						var enabled = false;
						// Cells are taken right to left: skip to the start index, keep visible
						// cells up to the end index, then reverse.
						var remainingCols = Rows[rowIndex].Cells.Cast<DataGridViewCell>().Skip(childGroup.StartIndex)
							.Where(cell => cell.ColumnIndex <= childGroup.EndIndex && cell.OwningColumn.Visible).Reverse().ToList();
                  var firstChildCell = Rows[rowIndex].Cells[childGroup.StartIndex];
                  var numChildGroups = childGroup.PropertiesPerGroup;
                  IEnumerable<DataGridViewCell> lastEnabledGroup = null;

                  Color rowForeColor = RowForeColor(rowIndex), rowBackColor = RowBackColor(rowIndex);

                  if (groupState != TreeColumnGroupState.Normal) {
						remainingCols.ForEach( (cell) => 
							{ ToggleCellEnabledState(cell, false, rowForeColor, rowBackColor); });
                  
							if (groupState == TreeColumnGroupState.DisableAllButFirst) {  
								ToggleCellEnabledState(firstChildCell, true, rowForeColor, rowBackColor);
							}
							return;
						}

                  // Groups are taken from the right, and the first group holding a value switches
                  // enabling on for it and every group to its left. Example with five groups where
                  // groups 0 and 1 hold values: groups 4, 3 and 2 are disabled and group 2 is
                  // remembered, groups 1 and 0 are enabled, then group 2 is re-enabled. With no
                  // values, only group 0 ends up enabled.
                  while (remainingCols.Any()) {
							var group = remainingCols.Take(numChildGroups).ToList();
							remainingCols = remainingCols.Skip(numChildGroups).ToList();
							enabled = enabled || group.Any(cell => cell.Value != null);
							group.ForEach(cell => { ToggleCellEnabledState(cell, enabled, rowForeColor, rowBackColor);});
						if (!enabled) {lastEnabledGroup = group;}
						}
                  if (lastEnabledGroup != null) {
                     lastEnabledGroup.ForEach(cell => ToggleCellEnabledState(cell, true, rowForeColor, rowBackColor));
                  }
               }
				}
			}
	   }

	   #endregion child columns

   }

}
