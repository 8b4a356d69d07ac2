/*
 * Lists one vegetative species entry by sequence number within a VRI sample measurement, together
 * with its coverage in each layer.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    public class VegetativeSampleItem
    {
        public VegetativeSampleItem()
        {
            // An empty coverage list lets each item be filled without a null check.
            this.VegetativeLayerCoverages = new List<VegetativeLayerCoverage>();
        }

        public string CommentText { get; set; }

        public int SequenceNumber { get; set; }

        public ICollection<VegetativeLayerCoverage> VegetativeLayerCoverages { get; set; }

        public Guid VegetativeSampleItemGuid { get; set; }

        public string VegetativeSpeciesCode { get; set; }

        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
