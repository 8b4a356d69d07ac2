/*
 * Serializable transfer record for one plot of a sample site, linked by SampleSiteGuid, with its
 * trees.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class Plot
    {
        public Plot()
        {
            // Starts empty so trees can be added without a null check.
            Trees = new List<Tree>();
        }

        public string CommentText { get; set; }

        public string PlotCategoryCode { get; set; }

        public Guid PlotGuid { get; set; }

        public int? PlotNumber { get; set; }

        public Guid SampleSiteGuid { get; set; }

        public ICollection<Tree> Trees { get; set; }
    }
}
