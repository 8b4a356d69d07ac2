using System;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    /// <summary>
    /// Represents a view metadata provider.
    /// </summary>
    public interface IViewMetadataProvider
    {
        /// <summary>
        /// Retrieve the view metadata based on the mapped class type.
        /// </summary>
        /// <param name="type">The class type.</param>
        /// <returns>An IViewMetadata</returns>
        /// <remarks>The class mapped to the view is one indicated by default, and then can be overriden in the View.metadata
        /// file</remarks>
        IViewMetadata this[Type type] { get; }

        /// <summary>
        /// Looks up by code name rather than class type; IsRegistered(string) tests for that key
        /// first.
        /// </summary>
        IViewMetadata this[string codeName]{ get; }

        bool IsRegistered(Type type);

        bool IsRegistered(string codeName);


        /// <summary>
        /// Resolves a view name, such as a ViewName value, to the view's type.
        /// </summary>
        Type ViewType(string viewName);

       
    }
}
