/*
 * Represents one log of a measured tree as a self-tracking entity whose mapped setters pass the
 * property name and backing field to Set. Setting Grade or PercentSound, or changing Length, calls
 * TryToPurge afterwards. TryToPurge recomputes IsDeleted, so a log becomes deleted when all three
 * are empty and comes back when any of them gets a value. JsonLength takes a fractional length and
 * rounds it straight into the length field. GetProxy reads a property value by its name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    ///     Data type representing a log from a tree
    /// </summary>
    [EntityMap("LogAssessment")]
    [Serializable]
    public class LogAssessment : IdSelfTracking
    {
        /// <summary>
        /// Defects starts as an empty string, while Grade and the nullable numbers start as null.
        /// </summary>
        private string _defects = string.Empty;
        private string _grade;
        private bool _isLastLog;
        private float? _jsonLength;
        private int? _length;
        private int _logNumber;
        private int? _percentSound;
        private TreeMeasurement _treeMeasurement;
        private Guid _treeMeasurementId;

        public string FormattedText
        {
            // Null parts format as empty text: for example, Grade "2", Length 16 and a null
            // PercentSound give "2-16-".
            get { return string.Format("{0}-{1}-{2}", Grade, Length, PercentSound); }
        }

        /// <summary>
        ///     String field that can represent any defects for the log
        /// </summary>
        [EntityMap]
        public string Defects
        {
            get { return _defects; }
            set { Set("Defects", value, ref _defects); }
        }

        /// <summary>
        ///     String field representing the grade for the log
        /// </summary>
        [LookupSource("LogGrade")]
        [EntityMap]
        public string Grade
        {
            get { return _grade; }
            set
            {
                Set("Grade", value, ref _grade);
                // The purge check runs after Set so that it sees the new grade.
                TryToPurge();
            }
        }

        /// <summary>
        ///     Boolean value representing if a log is the tree's last log
        /// </summary>
        [EntityMap]
        public bool IsLastLog
        {
            get { return _isLastLog; }
            set { Set("IsLastLog", value, ref _isLastLog); }
        }

        public float? JsonLength
        {
            get { return _jsonLength; }
            set
            {
                _jsonLength = value;
                // Adding 0.5 and then casting truncates toward zero, so 15.5 becomes 16.0 and then
                // 16, and 15.4 becomes 15.9 and then 15. This writes _length directly, so neither
                // Set nor TryToPurge runs for it.
                _length = value.HasValue ? (int?) (value.Value + 0.5) : null;
            }
        }

        /// <summary>
        ///     Integer value representing the log length
        /// </summary>
        [EntityMap]
        public int? Length
        {
            get { return _length; }
            set
            {
                // Assigning the value Length already holds skips both Set and TryToPurge. Grade
                // and PercentSound have no such check and always call both.
                if (value != _length)
                {
                    Set("Length", value, ref _length);
                    TryToPurge();
                }
            }
        }

        /// <summary>
        ///     Integer value representing the log number in the tree
        /// </summary>
        [EntityMap]
        public int LogNumber
        {
            get { return _logNumber; }
            set { Set("LogNumber", value, ref _logNumber); }
        }

        /// <summary>
        ///     Integer value representing the sound portion of a log
        /// </summary>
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

        /// <summary>
        ///     <see cref="TreeMeasurement" /> for the log
        /// </summary>
        public TreeMeasurement TreeMeasurement
        {
            get { return _treeMeasurement; }
            set { Set("TreeMeasurement", value, ref _treeMeasurement); }
        }

        /// <summary>
        ///     <see cref="Guid" /> for the tree
        /// </summary>
        [EntityMap]
        public Guid TreeMeasurementId
        {
            get { return _treeMeasurementId; }
            set { Set("TreeMeasurementId", value, ref _treeMeasurementId); }
        }

        /// <summary>
        /// Returns null for a null object. Otherwise obj must be a LogAssessment, or the cast
        /// throws. Value-type results come back boxed, and a null Length or PercentSound comes back
        /// as null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object d = null;
            if (obj != null)
            {
                var o = (LogAssessment) obj;
                switch (name)
                {
                    case "Id":
                        d = o.Id;
                        break;
                    case "Defects":
                        d = o.Defects;
                        break;
                    case "Grade":
                        d = o.Grade;
                        break;
                    case "IsLastLog":
                        d = o.IsLastLog;
                        break;
                    case "Length":
                        d = o.Length;
                        break;
                    case "LogNumber":
                        d = o.LogNumber;
                        break;
                    case "PercentSound":
                        d = o.PercentSound;
                        break;
                    case "TreeMeasurement":
                        d = o.TreeMeasurement;
                        break;
                    case "TreeMeasurementId":
                        d = o.TreeMeasurementId;
                        break;
                    default:
                        // For an unknown name, d stays null, so null is returned if this call
                        // returns.
                        ProxyData.GetProxyOutOfRange(name, o);
                        break;
                }
            }
            return d;
        }

        public void TryToPurge()
        {
            // Only Grade, Length and PercentSound count toward this; Defects, LogNumber and
            // IsLastLog do not. For example, a log with a blank Grade, a null Length and a null
            // PercentSound is deleted, and setting PercentSound to 80 clears IsDeleted again.
            IsDeleted = Grade.IsNullOrWhiteSpace() && !Length.HasValue && !PercentSound.HasValue;
        }
    }
}
