/*
 * Checks a log's grade against the LogGrade lookup values, skipping a null grade and "N".
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class LogGradeValid : PropertyRule
    {
        string _grades;

        /// <summary>
        /// Built once per rule instance on first read by joining all lookup values with no
        /// separator, so lookup changes after that are not seen.
        /// </summary>
        string Grades
        {
            get
            {
                if (_grades == null)
                {
                    _grades = string.Join("", Injector.Resolve<ILookupCache>().Values("LogGrade").ToArray());
                }
                return _grades;
            }
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var log = (LogAssessment)instance;
            if (log.Grade == null || log.Grade == "N")
                return null;
            // Contains is a substring test on the joined text: with values "A", "B", "C" the text
            // is "ABC", grade "B" passes and "X" yields the message.
            return Grades.Contains(log.Grade) ? null : string.Format("\"{0}\" is not a valid Log Grade.", log.Grade);
        }
    }
}
