/*
 * Collects every non-empty comment recorded for a site visit into one read-only text box. It walks
 * the loaded object graph, or, when the site purpose reports IsPsp, runs a single pass-through SQL
 * query instead. GetNotes chooses the path, fills the shared _comments builder through AllComments
 * or PspComments, copies the text into the box and then drops the builder. OnLoad saves pending
 * data first and shows the current visit; OnF10 flips _sequence between the current and previous
 * visits and reloads. The builder exists only while GetNotes runs, so the two collectors cannot be
 * called on their own.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    // ReSharper disable once InconsistentNaming
    public class AllCommentsDlg : MetadataDialog
    {
        #region Fields

        private readonly IDisplayProvider _displayProvider;
        /// <summary>
        /// Accumulates the text while GetNotes runs and is null between calls, so AllComments and
        /// PspComments rely on GetNotes having created it.
        /// </summary>
        StringBuilder _comments;
        private readonly IViewManager _viewManager;
        /// <summary>
        /// The visit being shown; it starts at the current visit and OnF10 flips it.
        /// </summary>
        private SiteVisitSequence _sequence = SiteVisitSequence.Current;

        /// <summary>
        /// Text box background captured in OnLoad, so toggling back to the current visit can
        /// restore it.
        /// </summary>
        private Color _defaultColor;

        private readonly System.ComponentModel.IContainer components = null;
        private TextBox _tbComments;
        private BaseLabel _lblToggleStatus;

        #endregion Fields

        #region Constructors

        public AllCommentsDlg()
        {
            InitializeComponent();
        }

        public AllCommentsDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                              IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                              IDisplayProvider displayProvider, IViewManager viewManager)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            InitializeComponent();

            _displayProvider = displayProvider;
            _viewManager = viewManager;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Depth-first walk that appends this node's comment if it has one, then recurses into its
        /// children. Each entry is "name - comment" followed by a blank line. A TreeMeasurement is
        /// prefixed with its plot measurement type name, giving "&lt;type&gt; &lt;tree name&gt; -
        /// &lt;comment&gt;". The name comes from the IDisplayProvider entry for the node's runtime
        /// type.
        /// </summary>
        private void AllComments(ISelfTracking selfTracking)
        {
            var children = selfTracking as ICommented;
            if (children != null && !string.IsNullOrEmpty(children.Comments))
            {
                var type = ((object)children).GetType();

                if (children is TreeMeasurement)
                {
                    _comments.AppendFormat("{0} {1} - {2}\r\n\r\n", (children as TreeMeasurement).PlotMeasurementType.Name(), _displayProvider[type].Name(selfTracking), children.Comments);
                }
                else
                {
                    _comments.AppendFormat("{0} - {1}\r\n\r\n", _displayProvider[type].Name(selfTracking), children.Comments);
                }
            }

            selfTracking.SelfTrackingChildren
                .ForEach(child =>
                {
                    // A child that is a list is expanded element by element; Cast throws if any
                    // element is not ISelfTracking.
                    var value = child as IList;
                    if (value != null)
                    {
                        var list = value.Cast<ISelfTracking>().ToList();

                        // Empty lists are skipped. A list holding any SiteNavigation is skipped
                        // whole, so none of its elements' comments appear.
                        if (list.Any() && !list.Any(st => st is SiteNavigation))
                        {
                            list.ForEach(AllComments);
                        }
                    }
                    else
                    {
                        AllComments(child);
                    }
                });

            GC.Collect();
        }

        /// <summary>
        /// Builds the text for _sequence. On the non-PSP path it loads the site with that visit and
        /// sorts each plot measurement's trees by TreeNumber, so trees stored as 3, 1, 2 print as
        /// 1, 2, 3. It then walks the graph.
        /// </summary>
        private void GetNotes()
        {
            _WaitCursor.Wait();

            _comments = new StringBuilder();

            if (_DataGlobal.SitePurpose.IsPsp())
            {
                PspComments();
            }
            else
            {
                var site = _DomainProcessor.SiteWithSiteVisitForComments(_sequence);

                site.TrackingOff();

                // Only the first site visit of the loaded site is re-sorted, and First throws if
                // the site has none.
                site.SiteVisits.First()
                    .PlotMeasurements
                    .Where(pm => pm.TreeMeasurements.Any())
                    .ForEach(pm =>
                    {
                        pm.TreeMeasurements = pm.TreeMeasurements.OrderBy(tm => tm.TreeNumber).ToIdSelfTrackingCollection(false);
                    });

                AllComments(site);
            }

            _tbComments.Text = _comments.ToString();

            _comments = null;
            GC.Collect();

            // Queued with BeginInvoke, so clearing the selection and restoring the cursor run
            // after the current message is handled.
            BeginInvoke(new Action(() =>
                            {
                                _tbComments.SelectionLength = 0;
                                _WaitCursor.Default();
                            }));
        }

        /// <summary>
        /// For an establishment visit there is no prior visit, so only a tooltip warning is shown.
        /// Otherwise it flips the visit, reloads, tints the box with the read-only colour for the
        /// previous visit and relabels the key. The label names the visit F10 would switch to:
        /// after toggling to Previous it reads "F10-Toggle : Current".
        /// </summary>
        protected override bool OnF10()
        {
            if (_Global.IsCurrentSiteVisitEstablishment)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.None, true);
            }
            else
            {
                _sequence = _sequence == SiteVisitSequence.Current ? SiteVisitSequence.Previous : SiteVisitSequence.Current;

                GetNotes();

                _tbComments.BackColor = _sequence == SiteVisitSequence.Current ? _defaultColor : Theme.ReadOnlyBackColor;

                _lblToggleStatus.Text = ("F10-Toggle : " + (_sequence != SiteVisitSequence.Current ? "Current" : "Previous"));
            }

            return base.OnF10();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Captured before loading, so the original colour is known even if loading fails.
            _defaultColor = _tbComments.BackColor;
            try
            {
                base.OnLoad(sender, e);

                // Unsaved edits are saved first so the comments read back include them.
                if (_Global.MustSave())
                {
                    Textboxes.Msg.Info("Data should be saved before all comments are shown.");
                    _viewManager.SaveData(true);
                }

                GetNotes();
            }
            catch (OutOfMemoryException)
            {
                Textboxes.Msg.Warn("There is insufficient memory to show all comments for this site.");
            }
            var strToggleStatus = string.Empty;

            if (_Global.IsCurrentSiteVisitEstablishment == false)
            { 
                strToggleStatus= "F10-Toggle : " + (_sequence != SiteVisitSequence.Current ? "Current" : "Previous");

                _lblToggleStatus.Text = strToggleStatus;
            }
            else
            {
                _lblToggleStatus.Visible = false;
            }
        }

        /// <summary>
        /// Reads every comment of the visit in one UNION query instead of loading objects. Each row
        /// is (sequence, label, comment). A tree row is labelled with a plot letter and its tree
        /// number, and its sequence is 10000 plus a per-type block plus TreeNumber:
        /// PlotMeasurementType 2, tree 7 gives 12007 and "N Tree #7".
        /// </summary>
        private void PspComments()
        {
            // Single quotes in the id are doubled because the id is spliced into the SQL text as a
            // quoted literal.
            var siteVisitId = Convert.ToString((object)_Global.GetSiteVisitId(_sequence)).Replace("'", "''");

            var query = string.Format(@"SELECT 1 as sequence, 'Site Visit', Comments
	      FROM SiteVisit WHERE Id = '{0}'
        UNION
        SELECT 2 as sequence, 'Site Navigation', Comments
	        FROM SiteNavigation WHERE SiteVisitId = '{0}'
        UNION
        SELECT 3 as sequence, 'Small Live Tree Tally', Comments
	        FROM PlotMeasurement WHERE SiteVisitId = '{0}' AND Category = 32
        UNION
        SELECT 4 as sequence, 'IPC Plot', Comments
	        FROM PlotMeasurement WHERE SiteVisitId = '{0}' AND Category = 128
        UNION
        SELECT 10000 +  
            CASE WHEN PlotMeasurementType = 524288 THEN 1000
            WHEN PlotMeasurementType = 1 THEN 3000
            WHEN PlotMeasurementType = 2 THEN 2000
            WHEN PlotMeasurementType = 4 THEN 4000
            WHEN PlotMeasurementType = 8 THEN 5000
        	ELSE 6000 END +
            TreeNumber as sequence, 
            CASE WHEN PlotMeasurementType = 524288 THEN 'IPC'
            WHEN PlotMeasurementType = 1 THEN 'E'
            WHEN PlotMeasurementType = 2 THEN 'N'
            WHEN PlotMeasurementType = 4 THEN 'S'
            WHEN PlotMeasurementType = 8 THEN 'W'
            ELSE 'unkown plot' END +
            ' Tree #' + ltrim(str(TreeNumber)), TreeMeasurement.Comments
	        FROM TreeMeasurement
	        JOIN PlotMeasurement ON TreeMeasurement.PlotMeasurementId = PlotMeasurement.Id 
	        WHERE PlotMeasurement.SiteVisitId = '{0}'", siteVisitId);

            _DomainProcessor
                .SelectQueryPassThrough(query)
                .ForEach(r =>
                    {
                        // Rows with a null comment are skipped; the rest are appended as "label -
                        // comment" in the order the query returns them.
                        if (!(r[2] is DBNull))
                        {
                            _comments.AppendFormat("{0} - {1}\r\n\r\n", r[1], r[2]);
                        }
                    });
        }

        #endregion Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is read-only and scrolls both ways, so the dialog only displays comments.
        /// </summary>
        private void InitializeComponent()
        {
            _tbComments = new TextBox();
            _lblToggleStatus = new BaseLabel();
            SuspendLayout();
            // 
            // _tbComments
            // 
            _tbComments.Location = new Point(3, 12);
            _tbComments.Multiline = true;
            _tbComments.Name = "_tbComments";
            _tbComments.ScrollBars = ScrollBars.Both;
            _tbComments.Size = new Size(630, 400);
            _tbComments.TabIndex = 0;
            _tbComments.ReadOnly = true;
            _tbComments.WordWrap = true;
            // 
            // _lblToggleStatus
            // 
            _lblToggleStatus.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblToggleStatus.Location = new Point(300, 420);
            _lblToggleStatus.Name = "_lblToggleStatus";
            _lblToggleStatus.Size = new Size(300, 34);
            _lblToggleStatus.Text = "Toggle Status : Current";
            _lblToggleStatus.ForeColor = Color.Black;
            _lblToggleStatus.Visible = true;
            // 
            // AllCommentsDlg
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ControlBox = false;
            ClientSize = new Size(636, 453);
            Controls.Add(_tbComments);
            Controls.Add(_lblToggleStatus);
            Name = "AllCommentsDlg";
            Text = "All Comments";
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
