/*
 * Base for proxy-backed data classes that supplies helpers for reporting a field name unknown to a
 * GetProperty, SetProperty or Set method. Each protected overload passes the field name, a method
 * label, and either an entity object or an entity name to one of the two private OutOfRange
 * methods. Those methods format a single message and throw, so no helper ever returns normally.
 */
using System;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.BaseClass
{
    [Serializable]
    public class ProxyData
    {
        protected static void GetProxyOutOfRange(string name, object entity)
        {
            OutOfRange(name, "GetProperty", entity);
        }

        protected void GetProxyOutOfRange(string name)
        {
            OutOfRange(name, "GetProperty", this);
        }

        protected static void GetProxyOutOfRange(string name, string entityName)
        {
            OutOfRange(name, "GetProperty", entityName);
        }

        /// <summary>
        /// The runtime full type name of the entity is reported, so a derived class shows its own
        /// type.
        /// </summary>
        private static void OutOfRange(string name, string proxyMethodName, object entity)
        {
            var ex = string.Format("The field name {0} was not found in the {1} method for {2}.", name, proxyMethodName,entity.GetType().FullName);
            // The single-string ArgumentOutOfRangeException constructor takes a parameter name, so
            // the formatted text is carried in ParamName.
            throw new ArgumentOutOfRangeException(ex);
        }

        private static void OutOfRange(string name, string proxyMethodName, string entityName)
        {
            var ex = string.Format("The field name {0} was not found in the {1} method for {2}.", name, proxyMethodName, entityName);
            throw new ArgumentOutOfRangeException(ex);
        }

        protected static void SetProxyOutOfRange(string name, object entity)
        {
            OutOfRange(name, "SetProperty", entity);
        }

        protected void SetProxyOutOfRange(string name)
        {
            OutOfRange(name, "SetProperty", this);
        }

        protected void SetProxyOutOfRange(string name, string entityName)
        {
            OutOfRange(name, "SetProperty", entityName);
        }

        /// <summary>
        /// Reads the field name from the pair and labels the method Set rather than SetProperty.
        /// </summary>
        protected static void SetProxyOutOfRange(NameValue nameValue, object entity)
        {
            OutOfRange(nameValue.Name, "Set", entity);
        }
    }
}
