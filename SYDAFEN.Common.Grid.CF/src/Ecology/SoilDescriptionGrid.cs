#region

using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SoilDescriptionGrid :
        Mobile.Grid.Core.SelfTrackingGridView<IdSelfTrackingCollection<SoilDescription>, SoilDescription>
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the soil feature assessment identifier.
        /// </summary>
        /// <value>
        /// The soil feature assessment identifier.
        /// </value>
        public System.Guid SoilFeatureAssessmentId { get; set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Common.Grid.Core.SelfTrackingGridView`2.ItemAdded" /> event.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="soilDescription">The self tracking entity.</param>
        protected override void OnItemAdded(int index, SoilDescription soilDescription)
        {
            // Horizons are numbered one past the highest, starting at 1 when the collection is
            // null or empty; deletes do not renumber, so gaps remain.
            soilDescription.Horizon = this.Collection == null || !this.Collection.Any() ? 1 : this.Collection.Max(sd => sd.Horizon) + 1;
            soilDescription.SoilFeatureAssessmentId = SoilFeatureAssessmentId;
            base.OnItemAdded(index, soilDescription);
        }

        #endregion
    }

    /// <summary>
    /// Same numbering and linking as the base grid, but every added layer is flagged organic.
    /// </summary>
    public class OrganicSoilDescriptionGrid : SoilDescriptionGrid
    {
        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Common.Grid.Core.SelfTrackingGridView`2.ItemAdded" /> event.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="soilDescription">The self tracking entity.</param>
        protected override void OnItemAdded(int index, SoilDescription soilDescription)
        {
            // The flag is set before the base call, so it is already in place when the base
            // numbering and linking run.
            soilDescription.IsOrganic = true;
            base.OnItemAdded(index, soilDescription);
        }

        #endregion
    }
}
