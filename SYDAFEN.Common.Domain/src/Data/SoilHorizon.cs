/*
 * Names one soil horizon by its designation code and links it to its soil sample; only Designation
 * goes through Set, while SoilSample and SoilSampleId are plain auto-properties.
 */
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SoilHorizon")]
    public class SoilHorizon : IdSelfTracking
    {
        private string _designation;
    
        [EntityMap]
        public string Designation
        {
            get { return _designation; }
            set { Set("Designation", value, ref _designation); }
        }
        public SoilSample SoilSample { get; set; }
        [EntityMap]
        public Guid SoilSampleId { get; set; }
    }
}
