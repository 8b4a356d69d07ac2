/*
 * Describes one transect of a sample site visit: its type, azimuth and planned length, with
 * optional observed lengths for each kind of survey.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    public class VriTransect
    {
        /// <summary>
        /// Azimuth is a whole number, and the class does not check its range.
        /// </summary>
        public int Azimuth { get; set; }

        public string CommentText { get; set; }

        public float? CwdObservedTransectLength { get; set; }

        public float? RangeObservedTransectLength { get; set; }

        public Guid SampleSiteVisitGuid { get; set; }

        public float? SubstrateObservedTransectLength { get; set; }

        public float? SwdObservedTransectLength { get; set; }

        public float TransectLength { get; set; }

        public string TransectTypeCode { get; set; }

        public Guid VriTransectGuid { get; set; }
    }
}
