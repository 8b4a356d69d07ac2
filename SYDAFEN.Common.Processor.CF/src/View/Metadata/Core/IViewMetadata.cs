/*
 * Adds view-level data to control metadata: the view's name and type, error and save messages, and
 * a string-to-string name property map.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Metadata.Core;


namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public interface IViewMetadata : IControlMetadata
    {
        string ErrorMsg { get; }
        string NameOfView { get; set; }
        IDictionary<string,string> NamePropertyMap {get;}
        string SaveMsg { get; }
        Type ViewType { get; set; }
    }
}
