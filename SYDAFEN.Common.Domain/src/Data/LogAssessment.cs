/*
 * Holds one graded log on a tree measurement, with its grade, length, percent sound, defects and
 * log number, and flags itself deleted when it carries no grade, length or percent sound. The
 * Grade, Length and PercentSound setters each call TryToPurge after Set, so IsDeleted follows
 * every change to those three. JsonLength sets the length by rounding a float and does not take
 * that path.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("LogAssessment")]
    public class LogAssessment : IdSelfTracking
    {
        private string _defects = string.Empty;
        [EntityMap]
        public string Defects
        {
            get { return _defects; }
            set { Set("Defects", value, ref _defects); }
        }

        private string _grade;
        [EntityMap]
        [LookupSource("LogGrade")]
        public string Grade
        {
            get { return _grade; }
            set
            {
                Set("Grade", value, ref _grade);
                TryToPurge();
            }
        }

        private bool _isLastLog;
        [EntityMap]
        public bool IsLastLog
        {
            get { return _isLastLog; }
            set { Set("IsLastLog", value, ref _isLastLog); }
        }

        private float? _jsonLength;
        public float? JsonLength
        {
            get { return _jsonLength; }
            set
            {
                // Writes _length directly, so neither Set nor TryToPurge runs here; adding 0.5
                // before the int cast rounds halves up, e.g. 12.5 gives 13 and 12.4 gives 12.
                _jsonLength = value;
                _length = (value == null) ? (int?) null : ((int)(value.Value + 0.5));
            }
        }

        private int? _length;
        [EntityMap]
        public int? Length
        {
            get { return _length; }
            set
            {
                // An unchanged value returns early, so TryToPurge does not run.
                if (value == _length) return;
                Set("Length", value, ref _length);
                TryToPurge();
            }
        }

        private int _logNumber;
        [EntityMap]
        public int LogNumber
        {
            get { return _logNumber; }
            set { Set("LogNumber", value, ref _logNumber); }
        }

        public string FormattedText
        {
            // Null parts format as empty text, e.g. grade A with no length and 80 percent sound
            // gives A--80.
            get { return string.Format("{0}-{1}-{2}", Grade, Length, PercentSound); }
        }

        private int? _percentSound;
        [EntityMap]
        public int? PercentSound
        {
            get { return _percentSound; }
            set
            {
                Set("PercentSound", value, ref _percentSound);
                TryToPurge();
            }
        }

        private TreeMeasurement _treeMeasurement;

        public TreeMeasurement TreeMeasurement
        {
            get { return _treeMeasurement; }
            set { Set("TreeMeasurement", value, ref _treeMeasurement); }
        }

        private Guid _treeMeasurementId;

        [EntityMap]
        public Guid TreeMeasurementId
        {
            get { return _treeMeasurementId; }
            set { Set("TreeMeasurementId", value, ref _treeMeasurementId); }
        }

        public void TryToPurge()
        {
            // IsDeleted is also set back to false as soon as any one of the three gets a value.
            IsDeleted = Grade.IsNullOrWhiteSpace() && Length == null && PercentSound == null;
        }
    }
}
