/*
 * Gives an ObjectMapping whose Mappings table is always empty, so no MapKey has a Converter
 * registered here.
 */
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SampleSiteTrackLogMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A fresh instance is returned per access rather than cached, so callers never
                // share or keep changes; key lookups use MapKeyComparer for equality and hashing.
                Dictionary<MapKey, Converter> maps = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                return maps;
            }
        }

        public void DataTransferToDomain(dynamic dataTransfer, dynamic domain)
        {
        }

        public void DomainToDataTransfer(dynamic domain, dynamic dataTransfer)
        {
        }
    }
}
