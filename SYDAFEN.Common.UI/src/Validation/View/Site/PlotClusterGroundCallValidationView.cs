/*
 * Abstract validation view named "Plot Cluster Ground Call"; each subclass supplies the Type that
 * implements it.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class PlotClusterGroundCallValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View => "Plot Cluster Ground Call";
    }
}
