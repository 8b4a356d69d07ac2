/*
 * Shows validation results in a grid, lets the user open the correction view for a selected row,
 * and lets the user hide chosen BVR ids with a filter text that is kept in a file. Results come
 * either from the constructor argument or from the global set, are sorted with fatal ones first,
 * and stay current through the validation-change subscription, which inserts, removes or fully
 * reloads rows. The filter panel and the message box share the same screen area, and ShowContent
 * swaps between them. F1 toggles the two modes, F2 applies or resets the filter, and
 * _ignoreBvrFilter decides whether the Validations property honours the filter text. ESC switches
 * to the close-survey view or to the configured next view, while ENTER opens the correction view
 * for the selected row; both clear the global flag that OnLoad sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Mobile.UI.Grids.Site;
using SYDAFEN.Common.UI.Extensions;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public class FormValidationList : MetadataForm
    {
        /// <summary>
        /// When true, the list is built from the global results and ESC moves on to the
        /// close-survey view instead of the next view.
        /// </summary>
        private readonly bool _closingApp;
        private readonly IDynamicViewProvider _dynamicViewProvider;
        private readonly ISettings _settings = Injector.Resolve<ISettings>();
        /// <summary>
        /// The parameters are passed to the view that ESC switches to. That view's type name goes
        /// to Type.GetType, which needs an assembly-qualified name for types outside the calling
        /// assembly and the core library.
        /// </summary>
        private readonly InjectorParameter[] _nextViewParameters;
        private readonly string _nextViewType;
        /// <summary>
        /// The QA score sums this collection rather than the rows currently shown in the grid, so
        /// the BVR filter has no effect on the score.
        /// </summary>
        private readonly IEnumerable<ValidationResult> _validationResults;

        /// <summary>
        /// Footer hints that ShowContent swaps into label1; the first matches the designer's
        /// initial label text.
        /// </summary>
        private readonly string TABLE_INSTRUCTIONS = "Select row then press ENTER to make correction. ESC to exit.";
        private readonly string FILTER_INSTRUCTIONS = "Enter space delimited BVR numbers then press F2 to apply. ESC to exit.";

        /// <summary>
        /// Starts true, so a filter loaded from file appears in the text box but has no effect
        /// until the user applies it; SetBvrFilterButtonsState also resets it to true.
        /// </summary>
        private bool _ignoreBvrFilter = true;

        /// <summary>
        /// The button caption doubles as state: the click handler compares it with the Apply text
        /// to choose between applying and resetting.
        /// </summary>
        private readonly string BVR_FILTER_APPLY_TEXT = "Apply F2";
        private readonly string BVR_FILTER_RESET_TEXT = "Reset F2";

        private System.ComponentModel.IContainer components;

        public FormValidationList()
        {
            InitializeComponent();
        }

        // -- Properties

        protected override DialogResult EscKeyDialogResult
        {
            get { return DialogResult.Cancel; }
        }

        public ValidationResult ReturnTo { get; set; }

        /// <summary>
        /// Write-only. OnLoad rebuilds the header through ShowContent and UpdateHeaderText, which
        /// replaces whatever this setter wrote.
        /// </summary>
        public string TitleText { set { lblHeader.Text = string.Format("{0} Validation Checks", value); } }

        // -- Methods
        //
        public FormValidationList(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider, IValidationChange validationChange, IDynamicViewProvider dynamicViewProvider,
            IEnumerable<ValidationResult> validationResults, string nextViewType, InjectorParameter[] nextViewParameters, bool closingApp)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            // A non-null argument is copied into a new self-tracking collection; a null one falls
            // back to the global results collection itself. The subscription routes every later
            // add, remove or reload notification to OnValidationChange.
            _validationResults = validationResults != null ? validationResults.ToIdSelfTrackingCollection() : _Global.ValidationResults;
            _nextViewType = nextViewType;
            _nextViewParameters = nextViewParameters;
            _closingApp = closingApp;
            _dynamicViewProvider = dynamicViewProvider;
            validationChange.Subscribe(OnValidationChange);
            ReturnTo = null;
        }

        /// <summary>
        /// Inserts only when no grid row already has the same InstanceId and ValidationId pair.
        /// SingleOrDefault throws if two rows share that pair, so the grid must hold each pair at
        /// most once. The position comes from ValidationResultInsertIndex.
        /// </summary>
        private void AddValidationResult(ValidationResult validationResult)
        {
            ValidationResult existingValidationResult = _dgvErrorView.Collection.SingleOrDefault(vr => validationResult.InstanceId == vr.InstanceId && validationResult.ValidationId == vr.ValidationId);
            if (null == existingValidationResult) _dgvErrorView.InsertRow(ValidationResultInsertIndex(validationResult), validationResult);
        } // AddValidationResult(...)
        
        /// <summary>
        /// Only for quality-assurance visits: sums every non-null QualityAssuranceScore and appends
        /// the total to a freshly rebuilt header with at most one decimal. For example, scores 2
        /// and 1.5 give "Qa Score: 3.5", and a total of 4 shows as "4". For other visit purposes
        /// the header is left as it is.
        /// </summary>
        private void CalculateQaScore()
        {
           double qaScore = 0.0;

            if (_DataGlobal.SiteVisitPurpose == SiteVisitPurpose.QualityAssurance)
            {
                foreach (ValidationResult val in _validationResults)
                {
                    if (val.QualityAssuranceScore != null)
                    {
                        qaScore = qaScore + val.QualityAssuranceScore.Value;
                    }
                }

                // Rebuilds the header first, then appends the score to it.
                UpdateHeaderText();
                lblHeader.Text = lblHeader.Text + "   Qa Score: " + qaScore.ToString("0.#");
            }
        }

        /// <summary>
        /// Runs the base setup and then builds the designer controls; the parameterless constructor
        /// calls InitializeComponent on its own.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            InitializeComponent();
        }

        protected override bool OnEnterKey()
        {
            // While the filter panel is shown the grid is disabled, so ENTER does nothing in that
            // mode.
            if (!_dgvErrorView.Enabled) return true;

            // Opens the correction view, then closes through the base ESC handling. That bypasses
            // this class's OnEsc, so the fatal-error message and the next-view switch are skipped.
            ShowValidationError();
            _Global.ValidationViewShowing = false;
            base.OnEsc();

            return true;
        }

        protected override bool OnEsc()
        {
            // Checks only the rows currently in the grid, so results hidden by the BVR filter are
            // not counted.
            bool fatalErrors = _dgvErrorView.Collection.Any(vr => vr.ErrorType == ErrorType.Fatal);

            // The message only informs; the view switch below happens whatever the user clicks.
            if (fatalErrors)
            {
                MessageBox.Show("There are fatal errors that should be corrected before leaving the field.",
                    "Fatal Errors Found.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            } // if ...

            if (_closingApp)
            {
                ViewManager.SwitchToView<FormCloseSurvey>();
            }
            else
            {
                ViewManager.SwitchToView(System.Type.GetType(_nextViewType), _nextViewParameters);
            } // if ...
            // Cleared after the switch so the global flag no longer reports this list as showing;
            // the base class then finishes the ESC handling.
            _Global.ValidationViewShowing = false;
            base.OnEsc();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Set before base.OnLoad, so the flag is already true while the base load runs.
            _Global.ValidationViewShowing = true;
            base.OnLoad(sender, e);

            // The initial list never applies the BVR filter; filtering happens only through the
            // Validations property once the user applies it.
            var validationResults = _closingApp ? _Global.ValidationResults
                                                : _validationResults == null ? new IdSelfTrackingCollection<ValidationResult>()
                                                                             : _validationResults.ToIdSelfTrackingCollection();

            // Order the results.
            var orderedResults = validationResults.OrderByDescending(vr => vr.ErrorType == ErrorType.Fatal)
                                                  .ThenBy(vr => vr.Message.Substring(0, vr.Message.IndexOf('-')))
                                                  .ThenByDescending(vr => vr.ErrorType)
                                                  .ToIdSelfTrackingCollection();

            // The ordering puts fatal rows first, then sorts by the message text before its first
            // '-', then by ErrorType from highest to lowest. For example, non-fatal "B2 - x" and
            // "A7 - y" sort as A7 then B2. Every message must contain '-': otherwise IndexOf
            // returns -1 and Substring throws.
            _dgvErrorView.BindSource(orderedResults);

            _dgvErrorView.InitGrid();
            _dgvErrorView.Focus();

            CalculateQaScore();

            // Hooked after binding, so the next lines show the first selection explicitly rather
            // than through the event.
            _dgvErrorView.CurrentCellChanged += new EventHandler(_dgvErrorView_CurrentCellChanged);
            if (_dgvErrorView.CurrentRowIndex >= 0 && _dgvErrorView.CurrentRowIndex < _dgvErrorView.Collection.Count())
                textBox1.Text = _dgvErrorView.Collection[_dgvErrorView.CurrentRowIndex].Message;

            // Loading the saved text fires TextChanged while the text-change handler is not yet
            // attached, so SetBvrFilterButtonsState sets the button state afterwards.
            _btnApplyBvrFilter.Text = BVR_FILTER_APPLY_TEXT;
            ArchiveFilter(true);
            _tbBvrFilter.ForceUpper();
            SetBvrFilterButtonsState();

            // Returns to list mode and rebuilds the header, which now reflects the loaded filter
            // text.
            ShowContent(true);
        }

        /// <summary>
        /// Rebuilds the grid source from the same collection OnLoad uses. Unless _ignoreBvrFilter
        /// is set, it drops each result whose ValidationId occurs anywhere in the upper-cased
        /// filter text. For example, filter "A12 B7" hides "B7" and also "A1", because the whole
        /// text is searched rather than its separate words. Ordering and the '-' precondition match
        /// OnLoad.
        /// </summary>
        private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<ValidationResult> Validations
        {
            get
            {
                string excludeFilter = _tbBvrFilter.Text.IsNullOrEmpty() ? string.Empty : _tbBvrFilter.Text.ToUpper();

                var validationResults = _closingApp
                                            ? _Global.ValidationResults.Where(bvr => _ignoreBvrFilter || !excludeFilter.Contains(bvr.ValidationId))
                                            : _validationResults == null
                                                ? new IdSelfTrackingCollection<ValidationResult>()
                                                : _validationResults.Where(bvr => _ignoreBvrFilter || !excludeFilter.Contains(bvr.ValidationId)).ToIdSelfTrackingCollection();

                // Order the results.
                return validationResults.OrderByDescending(vr => vr.ErrorType == ErrorType.Fatal)
                                        .ThenBy(vr => vr.Message.Substring(0, vr.Message.IndexOf('-')))
                                        .ThenByDescending(vr => vr.ErrorType)
                                        .ToIdSelfTrackingCollection();
            } // Validations
        } // Validations

        protected override bool OnF1()
        {
            // A visible message box means list mode, so F1 flips to the filter panel and back.
            ShowContent(!textBox1.Visible);
            return base.OnF1();
        } // OnF1(...)

        protected override bool OnF2()
        {
            // Runs the same apply/reset logic as a click, even when the panel is hidden, but only
            // while the button is enabled.
            if (_btnApplyBvrFilter.Enabled) _btnApplyBvrFilter_Click(null, null);
            return true;
        } // OnF2(...)

        /// <summary>
        /// List mode shows the message box and enables the grid. Filter mode hides the box,
        /// disables the grid and shows the panel that sits over the same area. The outer check
        /// skips the swap when already in the requested mode.
        /// </summary>
        private void ShowContent(bool showList)
        {
            if (showList != textBox1.Visible)
            {
                textBox1.Visible = _dgvErrorView.Enabled = showList;
                _pnlFilter.Visible = !showList;
                if (_pnlFilter.Visible)
                {
                    // Handlers exist only while the panel is visible, so each is attached once per
                    // filter session. Removal with a new delegate works because delegates for the
                    // same method and target compare equal.
                    _btnApplyBvrFilter.Click += new EventHandler(_btnApplyBvrFilter_Click);
                    _tbBvrFilter.TextChanged += new EventHandler(_tbBvrFilter_TextChanged);
                    _tbBvrFilter.Focus();
                    label1.Text = FILTER_INSTRUCTIONS;
                }
                else
                {
                    _btnApplyBvrFilter.Click -= new EventHandler(_btnApplyBvrFilter_Click);
                    _tbBvrFilter.TextChanged -= new EventHandler(_tbBvrFilter_TextChanged);
                    label1.Text = TABLE_INSTRUCTIONS;
                    _dgvErrorView.Focus();
                } // if ...
            } // if ...
            // Rebuilds the header from scratch, then adds the QA score again.
            UpdateHeaderText();
            CalculateQaScore();
        } // ShowContent(...)

        /// <summary>
        /// When loading, reads the first line of BvrFilter.txt in the databases directory into the
        /// filter box, or clears the box if the file is missing. When saving, overwrites the file
        /// with the box text. Resetting the filter leaves the file alone, so a saved filter returns
        /// on the next load.
        /// </summary>
        private void ArchiveFilter(bool load)
        {
            string filterFile = Path.Combine(_settings.DatabasesDirectory, "BvrFilter.txt");

            if (load)
            {
                // Read to activate saved filter.
                if (File.Exists(filterFile))
                {
                    using (StreamReader sr = new StreamReader(filterFile))
                    {
                        _tbBvrFilter.Text = sr.ReadLine();
                    } // using ...
                }
                else
                {
                    _tbBvrFilter.Text = string.Empty;
                    return;
                } // if ...
            }
            else
            {
                using (StreamWriter sw = new StreamWriter(filterFile))
                {
                    sw.WriteLine(_tbBvrFilter.Text);
                    sw.Flush();
                } // using ...
            } // if ...
        } // ArchiveFilter(...)

        /// <summary>
        /// With the filter not applied or blank, the header reads "Validations - View BVR Filter
        /// F1" in white, plus ", Apply F2" when there is text. Once applied with text, it reads
        /// "Validations (filter is ON) View BVR Filter F1, Reset F2" in orange.
        /// </summary>
        private void UpdateHeaderText()
        {
            lblHeader.Text = string.Format("Validations {0}View BVR Filter F1{1}", _ignoreBvrFilter || _tbBvrFilter.Text.IsNullOrWhiteSpace() ? "- " : "(filter is ON) ",
                _tbBvrFilter.Text.IsNullOrWhiteSpace() ? string.Empty : ", " + _btnApplyBvrFilter.Text);
            lblHeader.ForeColor = _ignoreBvrFilter || _tbBvrFilter.Text.IsNullOrWhiteSpace() ? Color.White : Color.Orange;
        } // UpdateHeaderText(...)

        /// <summary>
        /// Returns to the not-applied state: Apply caption, enabled only for non-blank text.
        /// </summary>
        private void SetBvrFilterButtonsState()
        {
            _btnApplyBvrFilter.Text = BVR_FILTER_APPLY_TEXT;
            _btnApplyBvrFilter.Enabled = !_tbBvrFilter.Text.IsNullOrWhiteSpace();
            _ignoreBvrFilter = true;
        } // SetBvrFilterButtonsState()

        private void _btnApplyBvrFilter_Click(object sender, EventArgs e)
        {
            // Apply branch: turns the filter on and reloads the grid through
            // OnValidationChange(null). Non-blank text is saved and the caption becomes Reset;
            // blank text just disables the button.
            if (_btnApplyBvrFilter.Text == BVR_FILTER_APPLY_TEXT)
            {
                _ignoreBvrFilter = false;
                OnValidationChange(null);
                if (_tbBvrFilter.Text.IsNullOrWhiteSpace())
                {
                    _btnApplyBvrFilter.Enabled = false;
                }
                else
                {
                    ArchiveFilter(false);
                    _btnApplyBvrFilter.Text = BVR_FILTER_RESET_TEXT;
                } // if ...
            }
            else
            {
                // Reset branch: reloads the unfiltered list and offers Apply again if there is
                // text.
                _ignoreBvrFilter = true;
                OnValidationChange(null);
                _btnApplyBvrFilter.Text = BVR_FILTER_APPLY_TEXT;
                _btnApplyBvrFilter.Enabled = !_tbBvrFilter.Text.IsNullOrWhiteSpace();
            } // if ...
            // Either way the form returns to list mode, which also refreshes the header and QA
            // score.
            ShowContent(true);
        } // _btnApplyBvrFilter_Click(...)

        private void _tbBvrFilter_TextChanged(object sender, EventArgs e)
        {
            // An edit means the text differs from what was applied, so the next F2 applies it
            // instead of resetting; the grid keeps its rows until then.
            _btnApplyBvrFilter.Enabled = true;
            _btnApplyBvrFilter.Text = BVR_FILTER_APPLY_TEXT;
        } // _tbBvrFilter_TextChanged




        // -- Methods
        //
        private void OnValidationChange(ValidationChangePayload payload)
        {
            // A null payload, as sent by the filter button, reloads the whole grid from
            // Validations with the current filter. Otherwise the payload's single result is added
            // or removed.
            if ((null == payload))
            {
                var validations = this.Validations;
                _dgvErrorView.LoadCollection(validations);
            }
            else if (payload.Added)
            {
                AddValidationResult(payload.ValidationResult);
            }
            else
            {
                RemoveValidationResult(payload.ValidationResult);
            } // if ...
            CalculateQaScore();
        } // OnValidationChange(...)

        private void RemoveValidationResult(ValidationResult validationResult)
        {
            // Rows are matched on the InstanceId and ValidationId pair, as in AddValidationResult.
            int vrIndex = _dgvErrorView.Collection.IndexOf(vr =>
                validationResult.InstanceId == vr.InstanceId && validationResult.ValidationId == vr.ValidationId);

            if (vrIndex != -1)
            {
                // The same index is removed from the grid's collection and from its DataTable. The
                // DataSource must therefore be a DataTable whose rows line up with the collection
                // order; another type fails the cast.
                _dgvErrorView.Remove(vrIndex);
                ((DataTable)_dgvErrorView.DataSource).Rows.RemoveAt(vrIndex);
                _dgvErrorView.Refresh();
            } // if ...
        } // RemoveValidationResult(...)

        private void ShowValidationError()
        {
            // Returns early when there is no selection or the index is past the end of the list.
            if (_dgvErrorView.CurrentRowIndex < 0 || _dgvErrorView.CurrentRowIndex >= _dgvErrorView.Collection.Count()) return;

            ValidationResult validationResult =
            _dgvErrorView.Collection[_dgvErrorView.CurrentRowIndex];

            // Rows without a view name have nothing to open. Otherwise the name is mapped to a
            // view type, and ViewManager shows that view with the result.
            if (!string.IsNullOrEmpty(validationResult.ViewName))
            {
                _WaitCursor.Wait();

                Type viewType = _dynamicViewProvider[validationResult.ViewName];

                ViewManager.ShowValidationError(viewType, validationResult);
            } // if ...            
        } // ShowValidationError()

        /// <summary>
        /// Returns 0 for an empty grid. Otherwise it places the new row right after the last row of
        /// the same ErrorType, stepping the type down one numeric value at a time until some row
        /// matches. For rows whose type values read 3,3,2,1, a new type 2 goes to index 3, while a
        /// new type 4 finds no 4 and lands after the last 3, at index 2.
        /// </summary>
        private int ValidationResultInsertIndex(ValidationResult validationResult)
        {
            int index = 0;

            var collection = _dgvErrorView.Collection;

            if (collection.Any())
            {
                ValidationResult matchingValidationResult = null;
                ErrorType errorType = validationResult.ErrorType;
                do
                {
                    matchingValidationResult = collection.LastOrDefault(vr => vr.ErrorType == errorType);
                    errorType = (ErrorType) ((byte) errorType - 1);
                } while (null == matchingValidationResult);
                index = collection.IndexOf(matchingValidationResult) + 1;
            } // if ...

            return index;
        } // ValidationResultInsertIndex(...)

        /// <summary>
        /// Indexes the collection without a range check, relying on the grid to report a valid
        /// current row.
        /// </summary>
        private void _dgvErrorView_CurrentCellChanged(object sender, EventArgs e)
        {
            textBox1.Text = _dgvErrorView.Collection[_dgvErrorView.CurrentRowIndex].Message;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Project_Id = new System.Windows.Forms.DataGridTableStyle();
            this.Sample_No = new System.Windows.Forms.DataGridTableStyle();
            this.Type = new System.Windows.Forms.DataGridTableStyle();
            this.Ploy_No = new System.Windows.Forms.DataGridTableStyle();
            this.Meas = new System.Windows.Forms.DataGridTableStyle();
            this.Status = new System.Windows.Forms.DataGridTableStyle();
            this.lblHeader = new System.Windows.Forms.Label();
            this.mnuCreate = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this._dgvErrorView = new SYDAFEN.Mobile.UI.Grids.Site.ValidationResultsGrid();
            this._tbBvrFilter = new System.Windows.Forms.TextBox();
            this._lblFilter = new System.Windows.Forms.Label();
            this._btnApplyBvrFilter = new System.Windows.Forms.Button();
            this._pnlFilter = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvErrorView)).BeginInit();
            this._pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Black;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(2, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(637, 30);
            this.lblHeader.Text = "Validation Results    F1 = BVR Filter";
            // 
            // mnuCreate
            // 
            this.mnuCreate.MenuItems.Add(this.menuItem1);
            this.mnuCreate.MenuItems.Add(this.menuItem2);
            this.mnuCreate.MenuItems.Add(this.menuItem8);
            this.mnuCreate.MenuItems.Add(this.menuItem7);
            this.mnuCreate.MenuItems.Add(this.menuItem3);
            this.mnuCreate.MenuItems.Add(this.menuItem4);
            this.mnuCreate.MenuItems.Add(this.menuItem5);
            this.mnuCreate.MenuItems.Add(this.menuItem6);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "VRI Ground Call";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "VRI2";
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "NVAF Cruise";
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "NVAF From Selected VRI2";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "CMI";
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "PSP";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "NVAF Destructive";
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "QA From Selected Sample";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 452);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(634, 31);
            this.label1.Text = "Select row then press ENTER to make correction. ESC to exit.";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(3, 35);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(634, 64);
            this.textBox1.TabIndex = 56;
            // 
            // _dgvErrorView
            // 
            this._dgvErrorView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._dgvErrorView.Location = new System.Drawing.Point(3, 104);
            this._dgvErrorView.Metadata = null;
            this._dgvErrorView.Name = "_dgvErrorView";
            this._dgvErrorView.RowHeadersVisible = false;
            this._dgvErrorView.RowParentId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvErrorView.Size = new System.Drawing.Size(634, 342);
            this._dgvErrorView.TabIndex = 52;
            // 
            // _tbBvrFilter
            // 
            this._tbBvrFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbBvrFilter.Location = new System.Drawing.Point(9, 33);
            this._tbBvrFilter.Name = "_tbBvrFilter";
            this._tbBvrFilter.Size = new System.Drawing.Size(483, 38);
            this._tbBvrFilter.TabIndex = 0;
            // 
            // _lblFilter
            // 
            this._lblFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblFilter.Location = new System.Drawing.Point(8, 3);
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.Size = new System.Drawing.Size(437, 29);
            this._lblFilter.Text = "BVR Ignore List (F1 to close/cancel)";
            // 
            // _btnApplyBvrFilter
            // 
            this._btnApplyBvrFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnApplyBvrFilter.Location = new System.Drawing.Point(501, 3);
            this._btnApplyBvrFilter.Name = "_btnApplyBvrFilter";
            this._btnApplyBvrFilter.Size = new System.Drawing.Size(111, 67);
            this._btnApplyBvrFilter.TabIndex = 1;
            this._btnApplyBvrFilter.TabStop = false;
            this._btnApplyBvrFilter.Text = "Apply F2";
            // 
            // _pnlFilter
            // 
            this._pnlFilter.Controls.Add(this._tbBvrFilter);
            this._pnlFilter.Controls.Add(this._lblFilter);
            this._pnlFilter.Controls.Add(this._btnApplyBvrFilter);
            this._pnlFilter.Location = new System.Drawing.Point(10, 31);
            this._pnlFilter.Name = "_pnlFilter";
            this._pnlFilter.Size = new System.Drawing.Size(622, 73);
            // 
            // FormValidationList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._pnlFilter);
            this.Controls.Add(this._dgvErrorView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FormValidationList";
            ((System.ComponentModel.ISupportInitialize)(this._dgvErrorView)).EndInit();
            this._pnlFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The grid's Collection, InsertRow, Remove and LoadCollection members are what the methods
        /// above use to keep rows in step with validation changes.
        /// </summary>
        private ValidationResultsGrid _dgvErrorView;
        private DataGridTableStyle Project_Id;
        private DataGridTableStyle Sample_No;
        private DataGridTableStyle Type;
        private DataGridTableStyle Ploy_No;
        private DataGridTableStyle Meas;
        private DataGridTableStyle Status;
        private Label lblHeader;
        private ContextMenu mnuCreate;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem8;
        private MenuItem menuItem7;
        private MenuItem menuItem6;
        private Label label1;
        private TextBox textBox1;
        private TextBox _tbBvrFilter;
        private Label _lblFilter;
        private Button _btnApplyBvrFilter;
        private Panel _pnlFilter;
    }
}
