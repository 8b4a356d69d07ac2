/*
 * Validates a string property against a comma-separated list of codes held in memory, with no
 * lookup cache involved. The constructor makes sure the list ends in a comma. Validate then checks
 * for the code wrapped in commas, so only a whole entry matches. It follows the same rules as
 * CodeValid for null, blank, over-long and undefined values.
 */
using System.Linq;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class SmallCodeValid : PropertyRule
    {
        #region constants
        /// <summary>
        /// These shared lists are in the format the constructor expects: comma-separated, with a
        /// trailing comma.
        /// </summary>
        public static readonly string LOSS_CODES = "BNK,BTP,CRO,D,DD,DDA,DDB,DDD,DDE,DDF,DDH,DDO,DDP,DDQ,DDT,DIR,DR,DRA,DRB,DRC,DRL,DRN,DRR,DRS,DRT,DTP,FRK,LRB,NGC,OTH,SCA,SNG,";

        public static readonly string LOSS_LOCATION_CODES = "1,2,3,4,5,6,7,";
        #endregion

        private string LookupDescription { get; set; }
        private string _codes;

        protected SmallCodeValid() { }
        public SmallCodeValid(string description, string codes)
        {
            LookupDescription = description;
            // Adding a missing trailing comma lets the last entry match. "A,B" becomes "A,B,", so
            // ",B," is found.
            _codes = codes.EndsWith(",") ? codes : codes + ",";
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;
            var code = (string)property;

            if (code != null)
            {
                // As in CodeValid, "" and whitespace fall here and are reported as invalid codes,
                // while null is reported as missing.
                bool isValid = !code.IsNullOrWhiteSpace() && code.Length <= 10;

                if (isValid && StringConstants.UndefinedStrings.All(ignore => ignore != code))
                {
                    // Prefixing a comma makes the first entry matchable and prevents partial
                    // matches. With codes "DD,DDA,", the input "D" searches ",DD,DDA," for ",D,"
                    // and fails.
                    isValid = ("," + _codes).Contains("," + code + ",");
                }

                message = isValid ? null : $"\"{code}\" is not a valid code for {LookupDescription}.";
            }
            else
            {
                message = $"{LookupDescription} must be entered.";
            }

            return message;
        }
    }
}
