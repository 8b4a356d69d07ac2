/*
 * Holds one damage record for a tree measurement, pairing a damage agent code with a severity
 * rating value, and marks itself deleted when both are blank. The setters for those two values
 * call TryToPurge after writing, so clearing the last non-blank one sets IsDeleted to true, and a
 * later non-blank value does not set it back. The severity value is trimmed, and whitespace-only
 * input is stored as null, before that check runs. GetProxy reads properties back by name, and a
 * lazily resolved lookup cache sits in a static field shared by all instances.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("TreeDamage")]
    public class TreeDamage : IdSelfTracking
    {
        #region Private Members

        /// <summary>
        /// Static, so once resolved the same cache serves every TreeDamage instance; nothing here
        /// resets it.
        /// </summary>
        private static ILookupCache _lookupCache;
        private Guid? _damageAgentSeverityRatingId;
        private int _sequenceNumber;
        private string _severityRatingValue;
        private TreeMeasurement _treeMeasurement;
        private Guid _treeMeasurementId;
        private string _damageAgent;

        #endregion

        #region Public Properties

        [LookupSource("DamageAgent")]
        [EntityMap]
        public string DamageAgent
        {
            get { return _damageAgent; }
            set
            {
                // The comparison goes through the getter with string equality, so assigning the
                // same text, or null to an agent that is already null, returns before Set and
                // skips TryToPurge.
                if (DamageAgent == value) return;
                Set("DamageAgent", value, ref _damageAgent);

                TryToPurge();
            }
        }

        /// <summary>
        /// Plain auto-property that bypasses Set and carries no EntityMap attribute; assigning it
        /// does not update DamageAgentSeverityRatingId.
        /// </summary>
        public DamageAgentSeverityRating DamageAgentSeverityRating { get; set; }

        [EntityMap]
        public Guid? DamageAgentSeverityRatingId
        {
            get { return _damageAgentSeverityRatingId; }
            set
            {
                Set("DamageAgentSeverityRatingId", value, ref _damageAgentSeverityRatingId);
            }
        }

        private static ILookupCache LookupCache
        {
            // Injector is asked only on the first access, and later reads return the stored
            // instance.
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        [EntityMap]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                Set("SequenceNumber", value, ref _sequenceNumber);
            }
        }

        [EntityMap]
        [LookupSource("SeverityRatingAllowedValue")]
        public string SeverityRatingValue
        {
            get { return _severityRatingValue; }
            set
            {
                // Example: "  3 " is stored as "3", and "   " becomes null, so a blank rating
                // never reaches Set or TryToPurge as whitespace.
                if (value != null)
                {
                    value = value.Trim();
                    if (value == string.Empty)
                        value = null;
                }

                Set("SeverityRatingValue", value, ref _severityRatingValue);

                // Unlike DamageAgent there is no equality check, so every assignment, even an
                // unchanged one, re-evaluates the purge.
                TryToPurge();
            }
        }

        public TreeMeasurement TreeMeasurement
        {
            get { return _treeMeasurement; }
            set { SetObject("TreeMeasurement", value, ref _treeMeasurement); }
        }

        [EntityMap]
        public Guid TreeMeasurementId
        {
            get { return _treeMeasurementId; }
            set
            {
                Set("TreeMeasurementId", value, ref _treeMeasurementId);
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the value of the named property
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object definite = null;
            if (obj != null)
            {
                var src = (TreeDamage)obj;
                switch (name)
                {
                    case "Id":
                        definite = src.Id;
                        break;

                    case "DamageAgent":
                        definite = src.DamageAgent;
                        break;

                    case "DamageAgentSeverityRating":
                        definite = src.DamageAgentSeverityRating;
                        break;

                    case "DamageAgentSeverityRatingId":
                        definite = src.DamageAgentSeverityRatingId;
                        break;

                    case "SequenceNumber":
                        definite = src.SequenceNumber;
                        break;

                    case "SeverityRatingValue":
                        definite = src.SeverityRatingValue;
                        break;

                    case "TreeMeasurement":
                        definite = src.TreeMeasurement;
                        break;

                    case "TreeMeasurementId":
                        definite = src.TreeMeasurementId;
                        break;

                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, src);
                        break;
                }
            }

            return definite;
        }

        /// <summary>
        /// Marks the record deleted when DamageAgent and SeverityRatingValue are both null, empty
        /// or whitespace. Example: with the agent null, setting the rating to "  " gives IsDeleted
        /// true, while an agent of "X" with a null rating leaves it false.
        /// </summary>
        public void TryToPurge()
        {
            // This early return makes deletion one-way here: once IsDeleted is true, filling
            // either value again leaves it true.
            if (IsDeleted)
                return;

            IsDeleted = String.IsNullOrWhiteSpace(DamageAgent) && String.IsNullOrWhiteSpace(SeverityRatingValue);
        }

        #endregion
    }
}
