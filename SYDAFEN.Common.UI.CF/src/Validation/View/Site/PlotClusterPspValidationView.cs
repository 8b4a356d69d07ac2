/*
 * Abstract validation view that names its view "Plot Cluster Psp"; subclasses supply the validated
 * Type.
 */
using SYDAFEN.Common.UI.Validation.Core;
using System;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
	public abstract class PlotClusterPspValidationView : IValidationView
	{
		public abstract Type Type { get; }
		public virtual string View { get { return "Plot Cluster Psp"; } }
	}
}
