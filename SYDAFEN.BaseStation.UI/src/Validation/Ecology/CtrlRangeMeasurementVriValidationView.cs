/*
 * Binds each shared ecology validation view to the base-station control it applies to. Every class
 * here only overrides Type to return one control type, and all other behaviour comes from its base
 * among the common ecology validation views. A further ecology screen would be paired the same
 * way: derive from its base view and return its control from Type.
 */
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using System;

namespace SYDAFEN.BaseStation.UI.Validation.Ecology
{
    /// <summary>
    /// Pairs the VRI range-measurement base view with its VRI control; the NFI counterpart further
    /// down has its own base view and control.
    /// </summary>
    public class CtrlRangeMeasurementVriValidationView : RangeMeasurementVriValidationView
    {
        public override Type Type { get { return typeof(CtrlRangeMeasurementVri); } }
    }

    public class CtrlShrubsValidationView : ShrubsValidationView
    {
        public override Type Type { get { return typeof(CtrlShrubs); } }
    }

    /// <summary>
    /// The base view here is the singular SiteFeatureValidationView, while the control it names is
    /// the plural CtrlSiteFeatures.
    /// </summary>
    public class CtrlSiteFeaturesValidationView : SiteFeatureValidationView
    {
        public override Type Type {
            get { return typeof(CtrlSiteFeatures); }
        }
    }

    public class CtrlSoilSampleValidationView : SoilSampleValidationView
    {
        public override Type Type {
            get { return typeof(CtrlSoilSample); }
        }
    }

    public class CtrlSoilFeatureAssessmentValidationView : SoilFeatureAssessmentValidationView
    {
        public override Type Type {
            get { return typeof(CtrlSoilFeatureAssessment); }
        }
    }

    public class CtrlCoarseWoodyDebrisValidationView : CoarseWoodyDebrisValidationView
    {
        public override Type Type {
            get { return typeof(CtrlCoarseWoodyDebris); }
        }
    }

    public class CtrlSiteClassificationValidationView : SiteClassificationValidationView
    {
        public override Type Type {
            get { return typeof(CtrlSiteClassification); }
        }
    }

    public class CtrlTreeAndShrubValidationView : TreeAndShrubValidationView
    {
        public override Type Type {
            get { return typeof(CtrlTreeAndShrub); }
        }
    }

    /// <summary>
    /// Kept apart from the succession-history pairing below; each has its own base view and its own
    /// control.
    /// </summary>
    public class CtrlSuccessionHistoryNaturalDisturbanceValidationView : SuccessionHistoryNaturalDisturbanceValidationView
    {
        public override Type Type {
            get { return typeof (CtrlSuccessionHistoryNaturalDisturbance); }
        }
    }

    public class CtrlSuccessionHistoryalidationView : SuccessionHistoryValidationView
    {
        public override Type Type
        {
            get { return typeof(CtrlSuccessionHistory); }
        }
    }

    public class CtrlRangeMeasurementNfiValidationView : RangeMeasurementNfiValidationView
    {
        public override Type Type {
            get { return typeof(CtrlRangeMeasurementNfi); }
        }
    }

    /// <summary>
    /// The singular-named base view is paired with the plural-named CtrlSurfaceSubstrates control.
    /// </summary>
    public class CtrlSurfaceSubstrateValidationView : SurfaceSubstrateValidationView
    {
        public override Type Type {
            get { return typeof (CtrlSurfaceSubstrates); }
        }
    }

    /// <summary>
    /// Takes its base from the succession interpretation view while naming CtrlSuccession as its
    /// control.
    /// </summary>
    public class CtrlSuccessionValidationView : SuccessionInterpretationValidationView
    {
        public override Type Type {
            get { return typeof(CtrlSuccession); }
        }
    }

    public class CtrlHerbAndMossValidationView : HerbAndMossValidationView
    {
        public override Type Type
        {
            get { return typeof (CtrlHerbAndMoss); }
        }
    }
}
