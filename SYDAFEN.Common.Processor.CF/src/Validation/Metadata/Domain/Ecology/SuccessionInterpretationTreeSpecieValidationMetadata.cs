/*
 * Associates validation metadata with SuccessionInterpretationTreeSpecies; the constructor
 * registers no validations of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionInterpretationTreeSpecieValidationMetadata : ValidationMetadata
    {
        public SuccessionInterpretationTreeSpecieValidationMetadata()
            : base(typeof(SuccessionInterpretationTreeSpecies))
        {


        }

        /// <summary>
        /// Returns "Succession" for any instance, including null, since the argument is never read.
        /// </summary>
        private static string GetViewName(object instance)
        {
            return "Succession";
        }
    }
}
