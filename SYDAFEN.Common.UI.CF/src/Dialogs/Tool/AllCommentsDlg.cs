/*
 * Shows a read-only text of the non-empty comments recorded for a site visit, built on load and
 * again on each F10 press. GetNotes fills the shared _comments builder, then copies it into the
 * text box and drops it. For PSP sites the builder is filled by one SQL pass-through query
 * (PspComments); otherwise AllComments walks the loaded site graph recursively. _sequence holds
 * which visit, current or prior, is shown, and OnF10 flips it, reloads the notes and updates the
 * background colour and label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using Lookup = SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
	public class AllCommentsDlg : Core.MetadataDialog
	{
		private readonly IContainer components;
		private TextBox _tbComments;
		private BaseLabel _lblToggleStatus;
		private readonly IDisplayProvider _displayProvider;
		/// <summary>
		/// Exists only while GetNotes runs and is null otherwise, so AllComments and PspComments
		/// must only be called from inside GetNotes.
		/// </summary>
		private StringBuilder _comments;
		private readonly IViewManager _viewManager;
		/// <summary>
		/// Which visit GetNotes reads; OnF10 flips it between Current and Prior.
		/// </summary>
		private SiteVisitSequence _sequence;
		private Color _defaultColor;


		public AllCommentsDlg()
		{
			InitializeComponent();
		}

		public AllCommentsDlg(IDomainProcessor domainProcessor, Domain.Core.IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, Lookup.ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider, IDisplayProvider displayProvider, IViewManager viewManager) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{
			InitializeComponent();

			_displayProvider = displayProvider;
			_viewManager = viewManager;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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

		/// <summary>
		/// Appends "name - comments" for this node if it has comment text, then descends into its
		/// SelfTrackingChildren depth-first. Each entry ends with a line break and a blank line
		/// taken from the verbatim format string.
		/// </summary>
		private void AllComments(ISelfTracking selfTracking)
		{
			var commented = selfTracking as ICommented;

			if (commented != null && !string.IsNullOrEmpty(commented.Comments))
			{
				Type netType = commented.GetType();

				// Tree measurements get their plot measurement type's name ahead of the display
				// name; other entities use only the display provider's name for their runtime
				// type.
				if (commented as TreeMeasurement != null)
					_comments.AppendFormat(@"{0} {1} - {2}

", ((TreeMeasurement)(commented)).PlotMeasurementType.Name(), _displayProvider[netType].Name(selfTracking), commented.Comments);
				else
					_comments.AppendFormat(@"{0} - {1}

", _displayProvider[netType].Name(selfTracking), commented.Comments);
			}

			ICollection<ISelfTracking> children = selfTracking.SelfTrackingChildren;
			// A child that is an IList is treated as a collection: every item must be
			// ISelfTracking or Cast throws. An empty list is skipped. A list containing any
			// SiteNavigation is skipped whole. Otherwise each item is visited. Non-list children
			// are visited directly.
			children.ForEach(child =>
				{
					var list = child as IList;

					if (list != null)
					{
						var iSelfTrackingList = list.Cast<ISelfTracking>().ToList();

						if (iSelfTrackingList.Any())
						{
							if (!iSelfTrackingList.Any(st => st is SiteNavigation))
								iSelfTrackingList.ForEach(AllComments);
						}
					}
					else
						AllComments(child);
				});

			children = null;
			// Runs at the end of every recursive call, so a deep site graph triggers one forced
			// collection per node visited.
			GC.Collect();
		}

		/// <summary>
		/// Shows the wait cursor, rebuilds the comment text for _sequence and releases the builder.
		/// BeginInvoke queues the selection reset and cursor restore to run on the UI thread after
		/// the current message is handled.
		/// </summary>
		private void GetNotes()
		{
			_WaitCursor.Wait();
			_comments = new StringBuilder();

			if (_DataGlobal.SitePurpose.IsPsp())
				PspComments();
			else
			{
				Site site = _DomainProcessor.SiteWithSiteVisitForComments(_sequence);
				site.TrackingOff();

				// Only the first site visit is read. Trees in each plot measurement that has any
				// are re-sorted by TreeNumber, so trees 3, 1, 2 are listed as 1, 2, 3.
				var plotMeasurements = site.SiteVisits.First().PlotMeasurements.Where(pm => pm.TreeMeasurements.Any());
				plotMeasurements.ForEach(pm => pm.TreeMeasurements = pm.TreeMeasurements.OrderBy(tm => tm.TreeNumber).ToIdSelfTrackingCollection(false));

				AllComments(site);
			}

			_tbComments.Text = _comments.ToString();
			_comments = null;

			GC.Collect();

			BeginInvoke(new Action(() =>
				{
					_tbComments.SelectionLength = 0;
					_WaitCursor.Default();
				}));
		}

		/// <summary>
		/// At an establishment visit there is no prior visit, so it only warns and leaves _sequence
		/// unchanged; base.OnF10 runs either way.
		/// </summary>
		protected override bool OnF10()
		{
			if (_Global.IsCurrentSiteVisitEstablishment)
				Msg.Bang("There is no data For a prior visit.");
			else
			{
				_sequence = _sequence == SiteVisitSequence.Prior ? SiteVisitSequence.Current : SiteVisitSequence.Prior;
				GetNotes();
				// The current visit uses the colour captured in OnLoad, and the prior visit uses
				// the theme's read-only colour.
				_tbComments.BackColor = _sequence == SiteVisitSequence.Current ? _defaultColor : Theme.ReadOnlyBackColor;
				// The label names the other visit, the one the next F10 will switch to: after
				// toggling to Prior it reads "Current".
				_lblToggleStatus.Text = "F10-Toggle : " + (_sequence != SiteVisitSequence.Current ? "Current" : "Previous");
			}

			return base.OnF10();
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			// Captured before anything recolours the box, so OnF10 can restore it.
			_defaultColor = _tbComments.BackColor;

			// An OutOfMemoryException from the base load, the save or building the notes becomes a
			// warning; the dialog still opens and the label setup below still runs.
			try
			{
				base.OnLoad(sender, e);

				// Saving comes first because GetNotes reads the comments back through the domain
				// processor.
				if (_Global.MustSave())
				{
					Msg.Info("Data should be saved before all comments are shown.");
					_viewManager.SaveData(true);
				}
				GetNotes();
			}
			catch (OutOfMemoryException)
			{
				Msg.Warn("There is insufficient memory to show all comments for this site.");
			}

			string status = string.Empty;

			// The toggle label appears only when a prior visit can exist.
			if (!_Global.IsCurrentSiteVisitEstablishment)
			{
				status = "F10-Toggle : " + (_sequence != SiteVisitSequence.Current ? "Current" : "Previous");
				_lblToggleStatus.Text = status;
			}
			else
				_lblToggleStatus.Visible = false;
		}

		private void PspComments()
		{
			// Single quotes are doubled so the id can sit inside the quoted SQL literals below.
			string siteVisitId = Convert.ToString(_Global.GetSiteVisitId(_sequence)).Replace("'", "''");

			// Tree rows get sequence 10000 plus a per-type block plus TreeNumber, e.g. type 2,
			// tree 15 gives 12015 and the label "N Tree #15". Types without a listed block add
			// 6000. UNION drops rows that are exact duplicates.
			string query = string.Format(@"SELECT 1 as sequence, 'Site Visit', Comments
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

			var result = _DomainProcessor.SelectQueryPassThrough(query);
			result.ForEach(r =>
			{
				// Column 1 is the label and column 2 the comment; column 0 is not read here. Only
				// DBNull comments are skipped, so empty strings still produce a line.
				if (!(r[2] is DBNull))
					_comments.AppendFormat(@"{0} - {1}

", r[1], r[2]);
			});
		}
	}
}
