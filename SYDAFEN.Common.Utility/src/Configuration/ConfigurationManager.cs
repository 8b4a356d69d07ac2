/*
 * Reads App.config from the directory supplied by IExecutableDirectoryInfo once, during
 * construction. It copies the key and value attributes of every child of each appSettings element,
 * at any depth in the file, into AppSettings.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml;

namespace SYDAFEN.Common.Utility.Configuration
{
    public class ConfigurationManager : IConfigurationManager
    {
        public ConfigurationManager(IExecutableDirectoryInfo executableDirectoryInfo)
        {
            string configurationFilePath = Path.Combine(executableDirectoryInfo.Directory, "App.config");

            // A missing file makes construction fail, so no instance ever exists without loaded
            // settings.
            if (!File.Exists(configurationFilePath))
            {
                throw new FileNotFoundException(String.Format("Application configuration file '{0}' not found.", configurationFilePath));
            }

            var doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs that the
            // file refers to.
            doc.XmlResolver = null;
            doc.Load(configurationFilePath);

            XmlNodeList nodeList = doc.GetElementsByTagName("appSettings");
            AppSettings = new NameValueCollection();

            foreach (XmlElement element in nodeList)
            {
                // Comment nodes are skipped. Any other child that lacks a key or a value attribute
                // throws NullReferenceException.
                foreach (var appNodeSetting in element.ChildNodes.Cast<XmlNode>().Where(child => !(child is XmlComment)))
                {
                    // A repeated key is appended rather than replaced, so reading it returns both
                    // values joined by a comma, e.g. "a,b".
                    AppSettings.Add(appNodeSetting.Attributes["key"].Value, appNodeSetting.Attributes["value"].Value);
                }
            }
        }

        #region Implementation of IConfigurationManager

        public NameValueCollection AppSettings { get; set; }

        #endregion
    }
}
