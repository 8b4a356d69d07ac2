/*
 * Holds one validation outcome for an instance within a site visit and shapes it for both entity
 * mapping and XML. A result is built either from a ValidationData rule plus the checked instance,
 * or empty with blank collections. The list-valued members are ignored by XML. Instead, string
 * companions that join the lists with Marry and split them with Divorce carry them into XML and
 * the mapped columns. Through their setters, Accepted and AcceptedTime update each other so the
 * flag follows whether a time is present. GetProxy reads members by name and returns null for a
 * null object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("ValidationResult")]
    public class ValidationResult : CommentedIdSelfTracking
    {
        private string _acceptanceReason;
        private bool _accepted;
        private DateTime? _acceptedTime;
        private string _validationId;

        /// <summary>
        /// Copies the rule's settings, so data must not be null. For ControlNames, Properties and
        /// ViewName, a per-instance delegate on data wins over the fixed value. A null list on data
        /// becomes an empty list, but ViewName has no such default and may stay null.
        /// </summary>
        public ValidationResult(ValidationData data, object instance, Guid instanceId, Guid siteVisitId, string message)
        {
            ControlNames = data.ControlNamesFunc != null ? data.ControlNamesFunc(instance) : (data.ControlNames ?? new List<string>());
            ErrorType = data.ErrorType;
            ExcludeValidationIds = data.ExcludeValidationIds ?? new List<string>();
            Properties = data.ViewModelPropertiesFunc != null ? data.ViewModelPropertiesFunc(instance).ToList() : (data.Properties ?? new List<string>());
            InstanceId = instanceId;
            InstanceType = data.InstanceType;
            Message = message;
            ValidationId = data.ValidationId;
            SiteVisitId = siteVisitId;
            ViewName = data.ViewNameFunc != null ? data.ViewNameFunc(instance) : data.ViewName;
        }

        /// <summary>
        /// The three collections are created between TrackingOff and TrackingOn, so a new, empty
        /// result starts with non-null lists.
        /// </summary>
        public ValidationResult()
        {
            TrackingOff();
            Properties = new List<string>();
            ControlNames = new List<string>();
            ExcludeValidationIds = new List<string>();
            TrackingOn();
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string AcceptanceReason
        {
            get => _acceptanceReason;
            set => Set(nameof(AcceptanceReason), value, ref _acceptanceReason);
        }

        /// <summary>
        /// Changing the flag to true stamps AcceptedTime with the local time unless one is already
        /// set, and changing it to false clears the time. The inequality guard ends the loop with
        /// the AcceptedTime setter, which assigns Accepted again. For example, Accepted = true
        /// stores the flag, then AcceptedTime = now calls Accepted = true, which finds no change
        /// and returns.
        /// </summary>
        public bool Accepted
        {
            get => _accepted;
            set
            {
                if (_accepted != value)
                {
                    // The flag is stored before AcceptedTime is touched, so the re-entrant
                    // Accepted call from the AcceptedTime setter already sees the new value.
                    SetNotifiable(nameof(Accepted), value, ref _accepted);
                    if (_accepted && !AcceptedTime.HasValue)
                    {
                        AcceptedTime = DateTime.Now;
                    }
                    if (!_accepted && AcceptedTime.HasValue)
                    {
                        AcceptedTime = null;
                    }
                }
            }
        }

        [XmlIgnore]
        [EntityMap]
        public DateTime? AcceptedTime
        {
            get => _acceptedTime;
            set
            {
                Set(nameof(AcceptedTime), value, ref _acceptedTime);
                Accepted = _acceptedTime.HasValue;
            }
        }

        /// <summary>
        /// Non-nullable view of AcceptedTime, giving DateTime.MinValue when no time is set.
        /// </summary>
        public DateTime AcceptedTimeReport => _acceptedTime ?? DateTime.MinValue;

        /// <summary>
        /// Always reads DateTime.MinValue, and assigned values are discarded.
        /// </summary>
        public DateTime AcknowledgedTimeReport { get => DateTime.MinValue; set => _ = value; }

        [XmlIgnore]
        public IEnumerable<string> ControlNames { get; set; }

        [XmlElement(IsNullable = true)]
        public string ErrorName { get; set; }

        public ErrorType ErrorType { get; set; }

        [XmlIgnore]
        [EntityMap(nameof(ValidationResult), nameof(ErrorType))]
        public byte ErrorTypeByte
        {
            get => (byte)ErrorType;
            set => ErrorType = (ErrorType)value;
        }

        [XmlIgnore]
        public ICollection<string> ExcludeValidationIds { get; set; }

        [EntityMap(nameof(ValidationResult), nameof(ExcludeValidationIds))]
        [XmlElement(IsNullable = true)]
        public string ExcludeValidationIdsConcatenated
        {
            get => ((IEnumerable<string>)ExcludeValidationIds).Marry();

            set => ExcludeValidationIds = value.Divorce();
        }

        [XmlIgnore]
        [EntityMap]
        public Guid InstanceId { get; set; }

        [XmlIgnore]
        public Type InstanceType { get; set; }

        /// <summary>
        /// Valid means there is no message, so a null or empty Message gives true. The setter
        /// ignores its value.
        /// </summary>
        public bool IsValid
        {
            get => string.IsNullOrEmpty(Message);
            set => _ = value;
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string Message { get; set; }

        [XmlIgnore]
        public ICollection<string> Properties { get; set; }

        [XmlIgnore]
        [EntityMap(nameof(ValidationResult), nameof(Properties))]
        public string PropertiesConcatenated
        {
            get => ((IEnumerable<string>)Properties).Marry();

            set => Properties = value.Divorce();
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public float? QualityAssuranceScore { get; set; }

        [EntityMap]
        public Guid SiteVisitId { get; set; }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string ValidationId
        {
            get => _validationId;
            set
            {
                _validationId = value;
                if (_validationId != null && _validationId.Length > 25)
                {
                    _validationId = _validationId.Substring(0, 25);
                }
            }
        }

        [EntityMap(nameof(ValidationResult), nameof(ControlNames))]
        [XmlElement(IsNullable = true)]
        public string ViewControlNames
        {
            get => ControlNames.Marry();

            set => ControlNames = value.Divorce();
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string ViewName { get; set; }

        /// <summary>
        /// Returns the named member's value, and a null obj gives null. Members not in the switch,
        /// such as Accepted, ErrorName or QualityAssuranceScore, fall to GetProxyOutOfRange, and pr
        /// stays null when that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object pr = null;
            if (obj is not null)
            {
                ValidationResult gbl = (ValidationResult)obj;
                switch (name)
                {
                    case "Id":
                        pr = gbl.Id;
                        break;
                    case "Comments":
                        pr = gbl.Comments;
                        break;
                    case "AcceptanceReason":
                        pr = gbl.AcceptanceReason;
                        break;
                    case "AcceptedTime":
                        pr = gbl.AcceptedTime;
                        break;
                    case "AcceptedTimeReport":
                        pr = gbl.AcceptedTimeReport;
                        break;
                    case "AcknowledgedTimeReport":
                        pr = gbl.AcknowledgedTimeReport;
                        break;
                    case "ControlNames":
                        pr = gbl.ControlNames;
                        break;
                    case "ErrorType":
                        pr = gbl.ErrorType;
                        break;
                    case "ExcludeValidationIds":
                        pr = gbl.ExcludeValidationIds;
                        break;
                    // The name "Fields" reads Properties, not a member called Fields.
                    case "Fields":
                        pr = gbl.Properties;
                        break;
                    case "InstanceType":
                        pr = gbl.InstanceType;
                        break;
                    case "InstanceId":
                        pr = gbl.InstanceId;
                        break;
                    case "Message":
                        pr = gbl.Message;
                        break;
                    case "SiteVisitId":
                        pr = gbl.SiteVisitId;
                        break;
                    case "ValidationId":
                        pr = gbl.ValidationId;
                        break;
                    case "ViewName":
                        pr = gbl.ViewName;
                        break;
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, gbl);
                        break;
                }
            }
            return pr;
        }
    }
}
