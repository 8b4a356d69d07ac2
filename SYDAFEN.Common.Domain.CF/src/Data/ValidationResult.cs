using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// EntityMap for ValidationResult 
    /// </summary>
    [Serializable]
    [EntityMap("ValidationResult")]
    public class ValidationResult : CommentedIdSelfTracking
    {
        private string _acceptanceReason;
        private bool _accepted;

        private DateTime? _acceptedTime;

        private string _validationId;

        /// <summary>
        /// Create a ValidationResult Entity instance
        /// </summary>
        /// <param name="data">ValidateData Struc</param>
        /// <param name="instance">Data Object Instance</param>
        /// <param name="instanceId">Data Object instanceId</param>
        /// <param name="siteVisitId">id of siteVisit</param>
        /// <param name="message">Validation Error Message</param>
        public ValidationResult(ValidationData data, object instance, Guid instanceId, Guid siteVisitId, string message)
        {
            // Each list comes from its Func when one is given, otherwise from the fixed list, and
            // falls back to an empty list so the Marry getters never see null.
            ControlNames = data.ControlNamesFunc == null ? data.ControlNames ?? new List<string>() : data.ControlNamesFunc(instance);
            ErrorType = data.ErrorType;
            ExcludeValidationIds = data.ExcludeValidationIds ?? new List<string>();
            // ToList copies the Func result into an ICollection, because Properties is typed as
            // ICollection and the Func may return a lazy sequence.
            Properties = data.ViewModelPropertiesFunc == null
                             ? data.Properties ?? new List<string>()
                             : data.ViewModelPropertiesFunc(instance).ToList();
            InstanceId = instanceId;
            InstanceType = data.InstanceType;
            Message = message;
            ValidationId = data.ValidationId;
            SiteVisitId = siteVisitId;
            // ViewName may be null when neither ViewName nor ViewNameFunc is set on the data.
            ViewName = data.ViewNameFunc == null ? data.ViewName : data.ViewNameFunc(instance);
        }


        /// <summary>
        /// ValidationResult Entity constructor
        /// </summary>
        public ValidationResult()
        {
            // Tracking is off while the default lists are set up, so a new instance does not start
            // out marked as changed.
            TrackingOff();
            Properties = new List<string>();
            ControlNames = new List<string>();
            ExcludeValidationIds = new List<string>();
            TrackingOn();
        }

        /// <summary>
        /// Gets or sets the acceptance reason.
        /// </summary>
        /// <value>The acceptance reason.</value>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public string AcceptanceReason
        {
            get { return _acceptanceReason; }
            set { Set("AcceptanceReason", value, ref _acceptanceReason); }
        }

        /// <summary>
        /// Gets or sets the bool accepted.
        /// </summary>
        /// <value>The bool accepted.</value>
        public bool Accepted
        {
            get { return _accepted; }
            set
            {
                // The equality check stops recursion with AcceptedTime, whose setter writes
                // Accepted back. Without it, the two setters would call each other with no end.
                if (_accepted != value)
                {
                    SetNotifiable("Accepted", value, ref _accepted);
                    // Accepting stamps the current local time, but only if no time is set yet, so
                    // a time loaded from storage is kept.
                    if (_accepted && !AcceptedTime.HasValue)
                        AcceptedTime = DateTime.Now;
                    // Un-accepting clears the time, so Accepted and AcceptedTime always agree.
                    if (!_accepted && AcceptedTime.HasValue)
                        AcceptedTime = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the AcceptedTime.
        /// </summary>
        /// <value>The AcceptedTime.</value>
        [XmlIgnore]
        [EntityMap]
        public DateTime? AcceptedTime
        {
            get { return _acceptedTime; }
            set
            {
                // Setting a time marks the result accepted and setting null un-accepts it. Since
                // Accepted only changes when the value differs, its setter does not overwrite the
                // time just given here.
                Set("AcceptedTime", value, ref _acceptedTime);
                Accepted = _acceptedTime.HasValue;
            }
        }

        /// <summary>
        /// Created for reporting purpoess
        /// </summary>
        public DateTime AcceptedTimeReport
        {
            // An accepted time of null is reported as DateTime.MinValue, so report columns never
            // hold null.
            get { return _acceptedTime ?? DateTime.MinValue; }
        }

        /// <summary>
        /// Created for reporting purpoess
        /// </summary>
        public DateTime AcknowledgedTimeReport
        {
            // This value is always DateTime.MinValue. The empty setter lets serializers and
            // binders write to it without effect.
            get { return DateTime.MinValue; }
            set { }
        }

        /// <summary>
        /// Gets or sets the control names.  Not mapped for Client
        /// </summary>
        /// <value>The control names.</value>
        [XmlIgnore]
        public IEnumerable<string> ControlNames { get; set; }

        /// <summary>
        /// Gets or sets the name of the error.
        /// </summary>
        /// <value>The name of the error.</value>
        [XmlElement(IsNullable = true)]
        public string ErrorName { get; set; }

        /// <summary>
        /// Gets or sets the error type.
        /// </summary>
        /// <value>The error type.</value>
        public ErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        [XmlIgnore]
        [EntityMap("ValidationResult","ErrorType")]
        public byte ErrorTypeByte
        {
            // ErrorType is stored as a byte column, so any ErrorType value above 255 would be
            // truncated in storage.
            get { return (byte)ErrorType; }
            set { ErrorType = (ErrorType)value; }
        }

        /// <summary>
        /// ValidationId's to exclude
        /// </summary>
        [XmlIgnore]
        public ICollection<string> ExcludeValidationIds { get; set; }

        /// <summary>
        ///concatenated valids for entity mapping
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("ValidationResult", "ExcludeValidationIds")]
        public string ExcludeValidationIdsConcatenated
        {
            get
            {
                // The cast makes the ICollection use the IEnumerable<string> Marry overload, the
                // same one that ViewControlNames uses.
                return ((IEnumerable<string>)ExcludeValidationIds).Marry();
            }
            set { ExcludeValidationIds = value.Divorce(); }
        }


        /// <summary>
        /// Gets or sets the instance id of the object that the validation applies to
        /// </summary>
        /// <value>The instance id.</value>
        [XmlIgnore]
        [EntityMap]
        public Guid InstanceId { get; set; }

        /// <summary>
        /// Gets or sets the type of the instance that the validation applies to
        /// </summary>
        /// <value>The type of the instance.</value>
        [XmlIgnore]
        public Type InstanceType { get; set; }

        /// <summary>
        /// IsValid is derived: a null or empty Message means valid. The setter does nothing, so a
        /// serialized value cannot change it.
        /// </summary>
        public bool IsValid
        {
            get { return string.IsNullOrEmpty(Message); }
            set { }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the properties.  Not Mapped for Client
        /// </summary>
        /// <value>The properties.</value>
        [XmlIgnore]
        public ICollection<string> Properties { get; set; }

        /// <summary>
        ///concatenated properties for entity mapping
        /// </summary>
        [XmlIgnore]
        [EntityMap("ValidationResult", "Properties")]
        public string PropertiesConcatenated
        {
            get { return ((IEnumerable<string>)Properties).Marry(); }
            set { Properties = value.Divorce(); }
        }

        /// <summary>
        /// Gets or sets the quality assurance score.
        /// </summary>
        /// <value>The quality assurance score.</value>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? QualityAssuranceScore { get; set; }

        /// <summary>
        ///Id of the SiteVisit relevant to the ValidationResult
        /// </summary>
        [EntityMap]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        ///The Id of the ValidationRule that triggerd the ValidationResult
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        public string ValidationId
        {
            get { return _validationId; }
            set
            {
                _validationId = value;
                // Ids longer than 25 characters are cut to their first 25, for example a
                // 30-character id keeps characters 0 to 24. This setter bypasses change tracking.
                if (_validationId != null && _validationId.Length > 25)
                    _validationId = _validationId.Substring(0, 25);
            }
        }

        /// <summary>
        ///concatenated control names for entity mapping
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("ValidationResult", "ControlNames")]
        public string ViewControlNames
        {
            get
            {
                return ControlNames.Marry();
            }
            set { ControlNames = value.Divorce(); }
        }

        /// <summary>
        /// Gets or sets the name of the view.
        /// </summary>
        /// <value>The name of the view.</value>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public string ViewName { get; set; }

        /// <summary>
        /// Looks up a property by name for the mapping layer. It returns null for a null object. An
        /// unknown name is passed to GetProxyOutOfRange and this method then returns null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retout = null;
            if (obj != null)
            {
                var objValidationResult = (ValidationResult)obj;

                switch (name)
                {
                    case "Id":
                        {
                            retout = objValidationResult.Id;
                            break;
                        }

                    case "Comments":
                        {
                            retout = objValidationResult.Comments;
                            break;
                        }

                    case "AcceptanceReason":
                        {
                            retout = objValidationResult.AcceptanceReason;
                            break;
                        }

                    case "AcceptedTime":
                        {
                            retout = objValidationResult.AcceptedTime;
                            break;
                        }

                    case "AcceptedTimeReport":
                        {
                            retout = objValidationResult.AcceptedTimeReport;
                            break;
                        }

                    case "AcknowledgedTimeReport":
                        {
                            retout = objValidationResult.AcknowledgedTimeReport;
                            break;
                        }

                    case "ControlNames":
                        {
                            retout = objValidationResult.ControlNames;
                            break;
                        }

                    case "ErrorType":
                        {
                            retout = objValidationResult.ErrorType;
                            break;
                        }

                    case "ExcludeValidationIds":
                        {
                            retout = objValidationResult.ExcludeValidationIds;
                            break;
                        }

                    // The mapped name "Fields" reads Properties, so the name used here does not
                    // match the property name.
                    case "Fields":
                        {
                            retout = objValidationResult.Properties;
                            break;
                        }

                    case "InstanceType":
                        {
                            retout = objValidationResult.InstanceType;
                            break;
                        }

                    case "InstanceId":
                        {
                            retout = objValidationResult.InstanceId;
                            break;
                        }

                    case "Message":
                        {
                            retout = objValidationResult.Message;
                            break;
                        }

                    case "SiteVisitId":
                        {
                            retout = objValidationResult.SiteVisitId;
                            break;
                        }

                    case "ValidationId":
                        {
                            retout = objValidationResult.ValidationId;
                            break;
                        }

                    case "ViewName":
                        {
                            retout = objValidationResult.ViewName;
                            break;
                        }

                    default:
                        {
                            // A ValidationResult has no case for ErrorName, IsValid or
                            // QualityAssuranceScore, so those names reach this branch.
                            Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, objValidationResult);
                            break;
                        }
                }
            }

            return retout;
        }
    }
}
