/*
 * Supplies display metadata for the range micro-plot view model by borrowing field descriptions
 * from two domain metadata objects instead of defining its own. Plot-level fields are passed
 * through unchanged from the micro-plot metadata. The three weight fields all start from the layer
 * metadata's single Weight description and are relabelled for one vegetation group each. Both
 * sources are created once in the constructor and kept for the object's lifetime.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    public class RangeMicroPlotVmMetadata : CommentedClassMetadata<RangeMicroPlotVm>
    {
        #region Fields

        /// <summary>
        /// Source of the one Weight description that all three per-group weight properties start
        /// from and rename.
        /// </summary>
        private readonly RangeMicroPlotLayerMetadata _layerMetadata;
        private readonly RangeMicroPlotMetadata _mpMetadata;

        #endregion Fields

        #region Constructors

        public RangeMicroPlotVmMetadata()
            : base("Range Measurement")
        {
            _layerMetadata = new RangeMicroPlotLayerMetadata();
            _mpMetadata = new RangeMicroPlotMetadata();
        }

        #endregion Constructors

        #region Properties

        public PropertyMetadata Collected
        {
            get { return _mpMetadata.Collected; }
        }

        public PropertyMetadata ForageDegree
        {
            get { return _mpMetadata.ForageDegree; }
        }

        public PropertyMetadata ForbsWeight
        {
            get
            {
                // Name and Property are overwritten on whatever object Weight returns, so the view
                // binds to ForbsWeight while keeping anything else Weight defines; the Graminoids
                // and Others getters below repeat this with their own names.
                var p = _layerMetadata.Weight;
                p.Name = "Forbs Weight";
                p.Property = "ForbsWeight";
                return p;
            }
        }

        public PropertyMetadata GraminoidsWeight
        {
            get
            {
                var p = _layerMetadata.Weight;
                p.Name = "Graminoids Weight";
                p.Property = "GraminoidsWeight";
                return p;
            }
        }

        public PropertyMetadata MeasuredArea
        {
            get { return _mpMetadata.MeasuredArea; }
        }

        public PropertyMetadata Number
        {
            get { return _mpMetadata.Number; }
        }

        public PropertyMetadata OthersWeight
        {
            get
            {
                var p = _layerMetadata.Weight;
                p.Name = "Others Weight";
                p.Property = "OthersWeight";
                return p;
            }
        }

        #endregion Properties
    }
}
