/*
 * Describes the range micro-plot view model for display and input by borrowing property metadata
 * from the domain micro-plot and micro-plot layer descriptors. The constructor creates one of
 * each, and the getters either hand their entries through or relabel the layer's weight entry for
 * each of three weight columns.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    public class RangeMicroPlotVmMetadata : CommentedClassMetadata<RangeMicroPlotVm>
    {
        readonly RangeMicroPlotLayerMetadata _layerMetadata;
        readonly RangeMicroPlotMetadata _mpMetadata;

        public RangeMicroPlotVmMetadata()
            : base("Range Measurement")
        {
            _layerMetadata = new RangeMicroPlotLayerMetadata();
            _mpMetadata = new RangeMicroPlotMetadata();
        }

        public PropertyMetadata Collected
        {
            get { return _mpMetadata.Collected; }
        }

        public PropertyMetadata ForageDegree
        {
            get { return _mpMetadata.ForageDegree; }
        }

        /// <summary>
        /// Takes the layer's Weight entry, keeping the limits and numeric type it carries, and
        /// points it at ForbsWeight with its own label. GraminoidsWeight and OthersWeight below do
        /// the same for their columns.
        /// </summary>
        public PropertyMetadata ForbsWeight
        {
            get
            {
                var item = _layerMetadata.Weight;
                item.Name = "Forbs Weight";
                item.Property = "ForbsWeight";
                return item;
            }
        }

        public PropertyMetadata GraminoidsWeight
        {
            get
            {
                var item = _layerMetadata.Weight;
                item.Name = "Graminoids Weight";
                item.Property = "GraminoidsWeight";
                return item;
            }
        }

        public PropertyMetadata MeasuredArea
        {
            get { return _mpMetadata.MeasuredArea; }
        }

        /// <summary>
        /// Passed through unchanged, so the view model's Number keeps the domain micro-plot's
        /// rules.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return _mpMetadata.Number;
            }
        }

        public PropertyMetadata OthersWeight
        {
            get
            {
                var item = _layerMetadata.Weight;
                item.Name = "Others Weight";
                item.Property = "OthersWeight";
                return item;
            }
        }
    }
}
