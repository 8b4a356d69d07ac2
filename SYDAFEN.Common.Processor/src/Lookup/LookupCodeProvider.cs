/*
 * Exposes lookup codes, values and descriptions by forwarding each call to the lookup repository
 * and returning its result unchanged; Descriptions maps to the repository's CodeDescriptions.
 */
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Lookup;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Lookup
{
	public class LookupCodeProvider : Core.Processor<ILookupRepository>, ILookupCodeProvider
	{
		public LookupCodeProvider(ILookupRepository repository) : base(repository)
		{
		}

		public IEnumerable<string> CodeValues(string codeName)
		{
			return _Repository.CodeValues(codeName);
		}

		public IList<Code> Codes(string codeName)
		{
			return _Repository.Codes(codeName);
		}

		public string Description(string codeName, string value)
		{
			return _Repository.Description(codeName, value);
		}

		public IEnumerable<string> Descriptions(string codeName)
		{
			return _Repository.CodeDescriptions(codeName);
		}
	}
}
