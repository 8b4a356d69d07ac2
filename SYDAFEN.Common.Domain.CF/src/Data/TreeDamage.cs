/*
 * Entity for one damage record on a tree measurement: a damage agent code, a severity rating
 * value, a sequence number, and links to the measurement and to a severity rating. Changes to the
 * agent or the rating run TryToPurge, which marks the record deleted once both are blank, so an
 * emptied row is flagged without a separate delete step. The tracked setters use the Set and
 * SetObject overloads that take no property name. A lookup cache is resolved lazily from the
 * injector and shared by all instances.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("TreeDamage")]
    public class TreeDamage : IdSelfTracking
    {
        /// <summary>
        /// Static, so one resolved cache is shared by every TreeDamage.
        /// </summary>
        private static ILookupCache _lookupCache;
        private Guid? _damageAgentSeverityRatingId;
        private int _sequenceNumber;
        private string _severityRatingValue;
        private TreeMeasurement _treeMeasurement;
        private Guid _treeMeasurementId;
        private string _damageAgent;

        [LookupSource("DamageAgent")]
        [EntityMap]
        public string DamageAgent
        {
            get
            {
                return _damageAgent;
            }
            set
            {
                // Equal values skip the block, so reassigning the same agent calls neither Set nor
                // TryToPurge.
                if (DamageAgent != value)
                {
                    Set(ref _damageAgent, value);
                    TryToPurge();
                }
            }
        }

        /// <summary>
        /// Plain auto-property: assigning it bypasses the tracked setters and does not touch
        /// DamageAgentSeverityRatingId.
        /// </summary>
        public DamageAgentSeverityRating DamageAgentSeverityRating { get; set; }

        [EntityMap]
        public Guid? DamageAgentSeverityRatingId
        {
            get
            {
                return _damageAgentSeverityRatingId;
            }
            set
            {
                Set(ref _damageAgentSeverityRatingId, value);
            }
        }

        private static ILookupCache LookupCache
        {
            // Resolved on first read and then reused, because the null-coalescing assignment
            // stores the resolved instance in the static field.
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        [EntityMap]
       
        public int SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }
            set
            {
                Set(ref _sequenceNumber, value);
            }
        }

        [EntityMap]
        [LookupSource("SeverityRatingAllowedValue")]
        public string SeverityRatingValue
        {
            get
            {
                return _severityRatingValue;
            }
            set
            {
                // Input is normalised before storing: " 3 " becomes "3", and "" or "   " becomes
                // null, so blank ratings are always held as null.
                if (value != null)
                {
                    value = value.Trim();
                    if (value == string.Empty)
                    {
                        value = null;
                    }
                }
                
                // Unlike DamageAgent there is no equality check, so Set and TryToPurge run on
                // every assignment.
                Set(ref _severityRatingValue, value);
                TryToPurge();
            }
        }

        public TreeMeasurement TreeMeasurement
        {
            get
            {
                return _treeMeasurement;
            }
            set
            {
                SetObject(ref _treeMeasurement, value);
            }
        }

        [EntityMap]
        public Guid TreeMeasurementId
        {
            get
            {
                return _treeMeasurementId;
            }
            set
            {
                Set(ref _treeMeasurementId, value);
            }
        }
        /// <summary>
        /// Returns a TreeDamage property's value from its name; a null obj gives null, and an obj
        /// that is not a TreeDamage makes the cast throw.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object res = null;
            if (obj != null)
            {
                var v = (TreeDamage)obj;
                switch (name)
                {
                    case "Id":
                        {
                            res = v.Id;
                            break;
                        }
                    case "DamageAgent":
                        {
                            res = v.DamageAgent;
                            break;
                        }
                    case "DamageAgentSeverityRating":
                        {
                            res = v.DamageAgentSeverityRating;
                            break;
                        }
                    case "DamageAgentSeverityRatingId":
                        {
                            res = v.DamageAgentSeverityRatingId;
                            break;
                        }
                    case "SequenceNumber":
                        {
                            res = v.SequenceNumber;
                            break;
                        }
                    case "SeverityRatingValue":
                        {
                            res = v.SeverityRatingValue;
                            break;
                        }
                    case "TreeMeasurement":
                        {
                            res = v.TreeMeasurement;
                            break;
                        }
                    case "TreeMeasurementId":
                        {
                            res = v.TreeMeasurementId;
                            break;
                        }
                    default:
                        {
                            ProxyData.GetProxyOutOfRange(name, v);
                            break;
                        }
                }
            }
            return res;
        }

        /// <summary>
        /// One-way: once IsDeleted is true it is never cleared here, so filling in an agent later
        /// does not restore the record. Example: agent "X" with a null rating stays live, and
        /// setting the agent to null then marks it deleted.
        /// </summary>
        public void TryToPurge()
        {
            if (IsDeleted == false)
            {
                // Both fields must be blank; IsNullOrWhiteSpace here is the Strings utility
                // extension, called on values that may be null.
                IsDeleted = DamageAgent.IsNullOrWhiteSpace() && SeverityRatingValue.IsNullOrWhiteSpace();
            }

        }
    }
}
