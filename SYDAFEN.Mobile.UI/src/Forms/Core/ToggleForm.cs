/*
 * Shows a metadata edit form for either the current or the previous site visit and lets F10 switch
 * between the two. Pressing F10 opens a fresh instance of the same form type, with the opposite
 * sequence injected as its siteVisitSequence parameter, and closes this one. On load, the form
 * becomes read-only unless it was built for the current visit.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.Forms;
using System;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Mobile.UI.Forms.Core
{
    public class ToggleForm : EditMetadataForm
    {
        #region Constructors

        public ToggleForm()
        {
        }

        public ToggleForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence) 
			:base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult)
        { 
            // A null argument means Current, and the setter stores it, so forms built here always
            // have a non-null backing field.
            SiteVisitSequence = siteVisitSequence ?? SiteVisitSequence.Current;
        }

        #endregion Constructors

        #region Properties

    	protected bool HasPreviousVisit
    	{
    		get { return (!_Global.IsCurrentSiteVisitEstablishment); }
    	}

		public SiteVisitSequence SiteVisitSequence
    	{
			// Falls back to Current when the field is null, as it is after the parameterless
			// constructor.
			get { return _siteVisitSequence ?? SiteVisitSequence.Current; }
			set { _siteVisitSequence = value; }
    	}

		protected SiteVisitSequence ToggledSequence
    	{
			// Reading this flips and also stores the value, so each read alternates: from Current
			// it returns Previous and leaves this form on Previous.
			get { return SiteVisitSequence = SiteVisitSequence == SiteVisitSequence.Current ? SiteVisitSequence.Previous : SiteVisitSequence.Current; }
    	}

        #endregion

        #region Overriden Methods

		private SiteVisitSequence? _siteVisitSequence;

		protected override bool OnF10()
		{
			// With no prior visit, an error tooltip is shown and the key is still reported as
			// handled.
			if (_Global.IsCurrentSiteVisitEstablishment || !HasPreviousVisit)
			{
				_ToolTip.Set("There is no data For a prior visit.",ErrorType.Error,true);
				return (true);
			}
			
            // Toggling happens only when there is no instance id; otherwise F10 does nothing but
            // is still reported as handled.
            if (!_InstanceId.HasValue)
            {
	            // The new form receives the toggled sequence through constructor injection by the
	            // parameter name "siteVisitSequence".
	            ViewManager.SwitchToView(GetType(), Injector.IsParameter(ToggledSequence, "siteVisitSequence"));			
	            Close();
            }

            return true;
		}

		protected override void OnLoad(object sender, EventArgs args)
		{
			base.OnLoad(sender, args);
			// A null field still counts as read-only, even though the property then reports
			// Current.
			ReadOnly = SiteVisitSequence != SiteVisitSequence.Current || _siteVisitSequence == null;
		}

        #endregion Overriden Methods
    }
}
