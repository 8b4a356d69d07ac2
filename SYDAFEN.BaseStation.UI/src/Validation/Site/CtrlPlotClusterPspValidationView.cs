/*
 * Pairs the shared site validation views with the base-station site and navigation controls. Each
 * class only overrides Type to name its control, and the rest of its behaviour comes from its
 * base. Plot-cluster screens have one pairing per variant: PSP, ground call, VRI and the plain
 * cluster, each with its own base view and control.
 */
using SYDAFEN.Common.UI.Validation.View.Site;
using System;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Validation.Site
{
    public class CtrlPlotClusterPspValidationView : PlotClusterPspValidationView
    {
        public override Type Type { get { return typeof(CtrlPlotClusterPsp); } }
    }

    public class CtrlPlotClusterGroundCallValidationView : PlotClusterGroundCallValidationView
    {
        public override Type Type { get { return typeof(CtrlPlotClusterGroundCall); } }
    }

    public class CtrlPlotClusterVriValidationView : PlotClusterVriValidationView
    {
        public override Type Type { get { return typeof(CtrlPlotClusterVri); } }
    }

    public class CtrlPlotClusterValidationView : PlotClusterValidationView
    {
        public override Type Type { get { return typeof(CtrlPlotCluster); } }
    }

    /// <summary>
    /// Uses the same base view and the same CtrlSmallTreeTally control as
    /// CtrlSmallTreeTallyValidationView below; the two differ only in class name.
    /// </summary>
    public class CtrlSmallTreeTallyPlotMeasurementValidationView : SmallTreeTallyValidationView
    {
        public override Type Type { get { return typeof(CtrlSmallTreeTally); } }
    }

    public class CtrlStumpTallyValidationView : StumpTallyValidationView
    {
        public override Type Type
        {
            get { return typeof(CtrlStumpTally); }
        }
    }

    public class CtrlGcHeaderNavValidationView : GcHeaderNavValidationView
    {
        public override Type Type { get { return typeof(CtrlGcHeaderNav); } }
    }

    public class CtrlWalkThruListValidationView : WalkThruListValidationView
    {
        public override Type Type { get { return typeof(CtrlWalkThruList); } }
    }

    /// <summary>
    /// Same pairing as CtrlSmallTreeTallyPlotMeasurementValidationView above.
    /// </summary>
    public class CtrlSmallTreeTallyValidationView : SmallTreeTallyValidationView
    {
        public override Type Type { get { return typeof(CtrlSmallTreeTally); } }
    }

    public class CtrlSiteNavigationValidationView :SiteNavigationValidationView
    {
        public override Type Type
        {
            get { return typeof (CtrlSiteNavigation); }
        }
    }

    public class CtrlVriHeaderValidationView : VriHeaderValidationView
    {
        public override Type Type
        {
            get { return typeof(CtrlVriHeader); }
        }
    }

    public class CtrlAccessNotesValidationView : AccessNotesValidationView
    {
        public override Type Type
        {
            get { return typeof(CtrlAccessNotes); }
        }
    }
}
