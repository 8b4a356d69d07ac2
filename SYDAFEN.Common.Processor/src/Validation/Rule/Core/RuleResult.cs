/*
 * Holds the outcome of a rule. A null message means the rule passed; a result can also carry a
 * quality-assurance score, the instance and properties it refers to, and nested results. Implicit
 * conversions let a rule return a plain string, or a list, collection or array of results,
 * straight from Validate. Empty or whitespace messages become null, and setting the message to
 * null drops any score, so a score survives only next to a violation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public class RuleResult
    {
        private string _message;
        private ICollection<string> _properties;
        private IEnumerable<RuleResult> _ruleResults;

        #region Properties

        public float? QualityAssuranceScore { get; set; }

        public ISelfTracking Instance { get; set; }

        public string Message
        {
            get { return _message; }
            set
            {
                // For example, "  " is stored as null and "Bad" is kept as it is. Any null result
                // also clears a score that was already set.
                _message = value != null && value.Trim() == string.Empty ? null : value;

                if (_message == null && QualityAssuranceScore.HasValue)
                {
                    QualityAssuranceScore = null;
                }
            }
        }

        public ICollection<string> Properties
        {
            get
            {
                // An empty collection reads back as null, so callers only need a null test.
                return _properties != null && _properties.Any()
                    ? _properties
                    : null;
            }
            set { _properties = value; }
        }

        public IEnumerable<RuleResult> RuleResults
        {
            get
            {
                // An empty set of nested results also reads as null, the same as Properties.
                return _ruleResults != null && _ruleResults.Any()
                    ? _ruleResults
                    : null;
            }
            set { _ruleResults = value; }
        }

        #endregion

        #region Constructors

        private RuleResult(string message)
        {
            Message = message;
        }

        public RuleResult()
        {
        }

        public RuleResult(string message, float qaScore) : this(message)
        {
            // The chained constructor sets Message first. With message " " and score 0.5, _message
            // ends up null, so the score stays null too.
            QualityAssuranceScore = _message != null ? (float?) qaScore : null;
        }

        #endregion

        #region Operators

        public static implicit operator RuleResult(string message)
        {
            return new RuleResult(message);
        }

        /// <summary>
        /// Wraps the list as nested results, so a rule that builds an empty list yields a
        /// RuleResult whose RuleResults reads null.
        /// </summary>
        public static implicit operator RuleResult(List<RuleResult> ruleResults)
        {
            return new RuleResult {RuleResults = ruleResults};
        }

        public static implicit operator RuleResult(Collection<RuleResult> ruleResults)
        {
            return new RuleResult {RuleResults = ruleResults};
        }

        public static implicit operator RuleResult(RuleResult[] ruleResults)
        {
            return new RuleResult {RuleResults = ruleResults};
        }

        #endregion
    }
}
