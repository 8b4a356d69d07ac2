using System;

namespace SYDAFEN.Common.Utility.BaseClass
{
    /// <summary>
    /// Provides access to clases in a way that is strongly typed and guaranteed
    /// to be kept in sync with the class.  
    /// 
    /// The concrete type must implement the following method:
    /// 
    /// public object GetProperty(string name)
    /// {
    ///     switch (name)
    ///     {
    ///         case "XType":
    ///             return _XType.ToString();
    /// 
    ///         case "XMajor":
    ///             return XMajor;
    /// 
    ///         case "NominalVerticalShift":
    ///             return NominalVerticalShift;
    /// 
    ///         case "ActualVerticalShift":
    ///             return ActualVerticalShift;
    /// 
    ///         default:
    ///             GetProxyOutOfRange(name);
    /// 
    ///             return null;
    ///     }
    /// }
    /// </summary>
    [Serializable]
    public class ProxyData
    {
        #region Protected Methods

        /// <summary>
        /// Every helper here throws ArgumentOutOfRangeException and never returns normally, so the
        /// "return null" after the call in the summary example is never reached.
        /// </summary>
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
        /// The message names the concrete runtime type through entity.GetType(), so a null entity
        /// fails with NullReferenceException instead of the intended exception.
        /// </summary>
        private static void OutOfRange(string name, string proxyMethodName, object entity)
        {
            throw new ArgumentOutOfRangeException(string.Format("The field name {0} was not found in the {1} method for {2}.", name, proxyMethodName, entity.GetType().FullName));
        }

        /// <summary>
        /// Overload for when only a display name for the entity is at hand.
        /// </summary>
        private static void OutOfRange(string name, string proxyMethodName, string entityName)
        {
            throw new ArgumentOutOfRangeException(string.Format("The field name {0} was not found in the {1} method for {2}.", name, proxyMethodName, entityName));
        }

        protected static void SetProxyOutOfRange(string name, object entity)
        {
            OutOfRange(name, "SetProperty", entity);
        }

        protected void SetProxyOutOfRange(string name)
        {
            OutOfRange(name, "SetProperty", this);
        }

        /// <summary>
        /// Unlike its Get counterpart this overload is an instance method, though it never uses
        /// this.
        /// </summary>
        protected void SetProxyOutOfRange(string name, string entityName)
        {
            OutOfRange(name, "SetProperty", entityName);
        }

        /// <summary>
        /// Reports the proxy method as "Set" rather than "SetProperty", so messages from this
        /// overload read differently.
        /// </summary>
        protected static void SetProxyOutOfRange(NameValue nameValue, object entity)
        {
            OutOfRange(nameValue.Name, "Set", entity);
        }

        #endregion
    }
}
