/*
 * Reports an azimuth entered without a matching distance. The base rule stores the instance in a
 * field, then reads azimuth, distance and label through virtual properties that subclasses
 * override to pull values from their own model. The base defaults return null, so the base class
 * alone never reports. NavigationOffsetGpsDistanceVsAzimuth applies the check to the integrated
 * plot centre GPS offset of a site navigation view model.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;

    public class DistanceVsAzimuth : InstanceRule
    {
        /// <summary>
        /// Set at the start of each Validate call and read by the overridden properties, so it must
        /// be assigned before they are used. Each call overwrites it.
        /// </summary>
        protected object _instance;

        protected virtual int? Azimuth
        {
            get
            {
                return default(int?);
            }
        }

        protected virtual float? Distance
        {
            get
            {
                return default(float?);
            }
        } 

        protected virtual string Label
        {
            get
            {
                return "Distance";
            }
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _instance = instance;

            // With azimuth 90 and no distance, the subclass returns "IPC Offset GPS Distance
            // missing for Azimuth."; a distance with no azimuth passes.
            return Azimuth.HasValue && !Distance.HasValue ? string.Format("{0} missing for Azimuth.", Label) : null;
        }
    }

    public class NavigationOffsetGpsDistanceVsAzimuth : DistanceVsAzimuth
    {
        #region Overrides of DistanceVsAzimuth

        protected override int? Azimuth
        {
            get
            {
                // Reads the azimuth part of the offset from the instance stored by Validate.
                return (_instance as SiteNavigationVm).IntegratedPlotCenterGpsAzimuthOffset;
            }
        }

        protected override float? Distance
        {
            get
            {
                return (_instance as SiteNavigationVm).IntegratedPlotCenterGpsDistanceOffset;
            }
        }

        protected override string Label
        {
            get
            {
                return "IPC Offset GPS Distance";
            }
        }

        #endregion
    }
}
