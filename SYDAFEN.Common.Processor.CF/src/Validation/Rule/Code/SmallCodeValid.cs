/*
 * Checks a string property against a comma-separated list of allowed codes. A null value gives a
 * "must be entered" message. Any other value passes when it is non-blank, at most 10 characters
 * long, and either equal to one of StringConstants.UndefinedStrings or found in the list. A null
 * result means the value passed.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class SmallCodeValid : PropertyRule
    {
        #region Fields

        /// <summary>
        /// Every entry ends in a comma, so with a leading comma a match on ",code," is exact. ",D,"
        /// does not match inside ",DD,".
        /// </summary>
        public static readonly string LOSS_CODES = "BNK,BTP,CRO,D,DD,DDA,DDB,DDD,DDE,DDF,DDH,DDO,DDP,DDQ,DDT,DIR,DR,DRA,DRB,DRC,DRL,DRN,DRR,DRS,DRT,DTP,FRK,LRB,NGC,OTH,SCA,SNG,";

        /// <summary>
        /// Uses the same trailing-comma format as LOSS_CODES.
        /// </summary>
        public static readonly string LOSS_LOCATION_CODES = "1,2,3,4,5,6,7,";
        
        private string _codes;

        #endregion

        #region Constructors

        protected SmallCodeValid() { }

        public SmallCodeValid(string description, string codes)
        {
            LookupDescription = description;
            // A trailing comma is appended if missing so the ",code," search in Validate still
            // works; for example "A,B" is stored as "A,B,".
            _codes = codes.EndsWith(",") ? codes : codes + ",";
        }

        #endregion

        #region Properties

        private string LookupDescription { get; set; }

        #endregion 

        #region Methods

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string result;

            string code = (string)property;
            if (code != null)
            {
                // The negated All is the same as asking whether any undefined string equals code.
                // For example "DD" passes because ",DD," is in the loss list, while "DDX" fails,
                // and so does an all-blank string.
                bool codeIsValid = !code.IsNullOrWhiteSpace()
                    && code.Length <= 10
                    && (!StringConstants.UndefinedStrings.All(ignore => ignore != code)
                        || ("," + _codes).Contains("," + code + ","));

                result = codeIsValid ? null : string.Format("\"{0}\" is not a valid code for {1}.", code, LookupDescription);
            }
            else
            {
                result = string.Format("{0} must be entered.", LookupDescription);
            }

            return result;
        }

        #endregion

    }
}
