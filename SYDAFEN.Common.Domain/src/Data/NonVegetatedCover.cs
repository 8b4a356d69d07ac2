/*
 * Records one non-vegetated cover entry for a calibration call: a category code from the
 * NonVegetatedCategory lookup and a nullable cover percent.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap]
    public class NonVegetatedCover : IdSelfTracking
    {
        private Guid _calibrationCallId;
        private string _category;
        private int? _coverPercent;
        
        /// <summary>
        /// CalibrationCall is a plain auto-property with no Set call; only CalibrationCallId is
        /// mapped and tracked.
        /// </summary>
        public CalibrationCall CalibrationCall { get; set; }
        [EntityMap]
        public Guid CalibrationCallId
        {
            get { return _calibrationCallId; }
            set { Set("CalibrationCallId", value, ref _calibrationCallId); }
        }

        [EntityMap]
        [LookupSource("NonVegetatedCategory")]
        public string Category
        {
            get { return _category; }
            set { Set("Category", value, ref _category); }
        }

        [EntityMap]
        public int? CoverPercent
        {
            get { return _coverPercent; }
            set { Set("CoverPercent", value, ref _coverPercent); }
        }
    }
}
