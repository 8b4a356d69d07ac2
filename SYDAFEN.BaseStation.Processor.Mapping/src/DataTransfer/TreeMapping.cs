/*
 * Maps the domain Tree to and from its transfer object, copying the plot and tree identifiers, the
 * tree number, and the aged and net-volume-adjustment flags. The planted flag is a string in the
 * domain and a nullable bool in transfer, and it is converted in both directions.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using Tree_t = SYDAFEN.BaseStation.DataTransfer.Object.Tree;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class TreeMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (Tree), typeof (Tree_t)), DomainToDataTransfer},
                    {new MapKey(typeof (Tree_t), typeof (Tree)), DataTransferToDomain}
                };
            }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataTransferTree = (Tree_t) dataTransfer;
            var domainTree = (Tree) domain;

            domainTree.IsNetVolumeAdjustmentFactorTree = dataTransferTree.NvafTreeInd;
            domainTree.PlotId = dataTransferTree.PlotGuid;
            domainTree.Id = dataTransferTree.TreeGuid;
            domainTree.Number = dataTransferTree.TreeNumber;
            domainTree.WasAged = dataTransferTree.AgeMeasuredInd;
            // true becomes "Y", false becomes "-", and null stays null.
            domainTree.IsPlanted = dataTransferTree.TreePlantedInd == null ? null : dataTransferTree.TreePlantedInd.Value ? "Y" : "-";
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var domainTree = (Tree) domain;
            var dataTransferTree = (Tree_t) dataTransfer;

            dataTransferTree.NvafTreeInd = domainTree.IsNetVolumeAdjustmentFactorTree;
			// Only "Y" gives true, and any other non-null string gives false, so a domain value of
			// "N" comes back inbound as "-". A null string stays null rather than becoming false.
			dataTransferTree.TreePlantedInd = domainTree.IsPlanted == null ? (bool?)null : domainTree.IsPlanted == "Y";
            dataTransferTree.PlotGuid = domainTree.PlotId;
            dataTransferTree.TreeGuid = domainTree.Id;
            dataTransferTree.TreeNumber = domainTree.Number;
            dataTransferTree.AgeMeasuredInd = domainTree.WasAged;
        }
    }
}
