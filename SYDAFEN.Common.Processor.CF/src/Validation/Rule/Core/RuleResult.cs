/*
 * Carries the outcome of a validation rule: a message, affected property names, an optional
 * quality assurance score, the checked instance and nested child results. Getters and setters turn
 * empty input into null, so a blank message, no properties or no children all read as null.
 * Implicit conversions let a rule return a plain string or a collection of results directly.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public class RuleResult
    {
        #region Fields

        private string _message;
        private ICollection<string> _properties;
        private IEnumerable<RuleResult> _ruleResults;

        #endregion

        #region Constructors

        private RuleResult(string message)
        {
            Message = message;
        }

        public RuleResult() { }

        /// <summary>
        /// The score is kept only when the normalized message is non-null, so new RuleResult("  ",
        /// 2f) ends with both Message and QualityAssuranceScore null.
        /// </summary>
        public RuleResult(string message, float qaScore)
            : this(message)
        {
            QualityAssuranceScore = _message == null ? (float?) null : qaScore;
        }

        #endregion

        #region Properties

        public ISelfTracking Instance { get; set; }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                // Whitespace-only text becomes null, and clearing the message this way also drops
                // any score set earlier.
                _message = value != null && value.Trim() == string.Empty ? null : value;

                if (_message == null && QualityAssuranceScore != null)
                {
                    QualityAssuranceScore = null;
                }
            }
        }

        public ICollection<string> Properties
        {
            get
            {
                // An empty collection is reported as null, so callers need only a null check.
                return _properties != null && _properties.Any()
                    ? _properties
                    : null;
            }
            set
            {
                _properties = value;
            }
        }

        public float? QualityAssuranceScore { get; set; }

        public IEnumerable<RuleResult> RuleResults
        {
            get
            {
                return _ruleResults != null && _ruleResults.Any()
                    ? _ruleResults
                    : null;
            }
            set
            {
                _ruleResults = value;
            }
        }

        #endregion

        #region Operators

        public static implicit operator RuleResult(string message)
        {
            return new RuleResult(message);
        }

        /// <summary>
        /// Wraps the list as children of a result with no message; an empty list leaves RuleResults
        /// reading as null.
        /// </summary>
        public static implicit operator RuleResult(List<RuleResult> ruleResults)
        {
            return new RuleResult
            {
                RuleResults = ruleResults
            };
        }

        public static implicit operator RuleResult(System.Collections.ObjectModel.Collection<RuleResult> ruleResults)
        {
            return new RuleResult
            {
                RuleResults = ruleResults
            };
        }

        public static implicit operator RuleResult(RuleResult[] ruleResults)
        {
            return new RuleResult
            {
                RuleResults = ruleResults
            };
        }

        #endregion
    }
}
