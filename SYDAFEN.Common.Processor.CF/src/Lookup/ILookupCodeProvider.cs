/*
 * Declares lookup of codes by code name: the codes, their values, one value's description, or all
 * descriptions. It also saves and deletes through IProcessor.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Processor.Core;

namespace SYDAFEN.Common.Processor.Lookup
{
    public interface ILookupCodeProvider : IProcessor
    {
        IList<Code> Codes(string codeName);
        IEnumerable<string> CodeValues(string codeName);
        string Description(string codeName,string value);
        IEnumerable<string> Descriptions(string codeName);
    }
}
