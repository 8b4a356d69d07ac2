/*
 * Serializable transfer record for one numbered, graded log of a measured tree, linked by
 * VriTreeMeasurementGuid; LastLogInd defaults to false.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class LogAssessment
    {
		public bool LastLogInd { get; set; }

		public Guid LogAssessmentGuid { get; set; }

		public string LogGradeCode { get; set; }

		public float? LogLength { get; set; }

		public int LogNumber { get; set; }

		public int? PercentSound { get; set; }

		public Guid VriTreeMeasurementGuid { get; set; }
    }
}
