/*
 * Wraps application settings as a settable name-value collection, so callers can substitute them.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace SYDAFEN.Common.Utility.Configuration
{
    public interface IConfigurationManager
    {
        NameValueCollection AppSettings { get; set; }
    }
}
