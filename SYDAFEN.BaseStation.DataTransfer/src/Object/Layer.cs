/*
 * Serializable transfer record for one layer of a calibration call, keyed back by
 * CalibrationCallGuid, with its species.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class Layer
    {
        public float? BasalArea { get; set; }

        public Guid CalibrationCallGuid { get; set; }

        public string CommentText { get; set; }

        public int? Density { get; set; }

        public string LayerCode { get; set; }

        public Guid LayerGuid { get; set; }

        /// <summary>
        /// Not initialized by any constructor, so null until assigned.
        /// </summary>
        public ICollection<LayerTreeSpecies> LayerTreeSpecies { get; set; }
    }
}
