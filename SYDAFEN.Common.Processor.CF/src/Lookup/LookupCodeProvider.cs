/*
 * Passes lookup-code queries straight through to the injected lookup repository, held by the base
 * class as _Repository, without caching, filtering or changing what comes back. Each method makes
 * one repository call for the given code name.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Processor.Lookup
{
    public class LookupCodeProvider: Core.Processor<ILookupRepository>, ILookupCodeProvider
    {
        public LookupCodeProvider(ILookupRepository repository) : base(repository)
        {
        }

        public IEnumerable<string> CodeValues(string codeName)
        {
            var values =  _Repository.CodeValues(codeName);
            return values;
        }

        public IList<Code> Codes(string codeName)
        {
            var codes = _Repository.Codes(codeName);
            return codes;
        }

        /// <summary>
        /// Returns the description that the repository holds for one value within the named code
        /// set.
        /// </summary>
        public string Description(string codeName, string value)
        {
            return _Repository.Description(codeName, value);
        }

        public IEnumerable<string> Descriptions(string codeName)
        {
            var values = _Repository.CodeDescriptions(codeName);
            return values;
        }
    }
}
