/*
 * Base validation view that names the "Site Feature Assessment" view, which subclasses may
 * override, and leaves Type to each subclass.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.SiteTrees;
using SYDAFEN.Common.Domain.Metadata.SiteTrees.SiteFeature;
using SYDAFEN.Common.Processor.Validation.SiteTrees.SiteFeature;
using SYDAFEN.Common.Processor.View.Metadata.View.SiteTreeDetail;
using SYDAFEN.Common.UI.Controls.Grids.Ecology.SiteFeature;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
	public abstract class SiteFeatureValidationView : IValidationView
	{
		public virtual string View
		{
			get { return "Site Feature Assessment"; }
		}

		/// <summary>
		/// Each subclass gives the type it validates.
		/// </summary>
		public abstract Type Type { get; }
	}
}
