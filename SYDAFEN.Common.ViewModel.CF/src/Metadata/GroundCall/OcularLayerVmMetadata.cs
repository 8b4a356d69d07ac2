/*
 * Describes the fields of an ocular layer view model, which records up to six species, each with a
 * percentage. Code and density come straight from the layer metadata. Every SpeciesN and
 * SpeciesPercentN getter reads the matching layer tree species metadata and appends " N" to its
 * display name and "N" to its property name, so one domain field yields six numbered view-model
 * fields.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    public class OcularLayerVmMetadata : CommentedClassMetadata<OcularLayerVm>
    {
        private readonly LayerMetadata _layerMetadata;
        private readonly LayerTreeSpeciesMetadata _treeSpeciesMetadata;

        /// <summary>
        /// The source metadata objects built here are shared by every getter, so the getters only
        /// relabel what they read from them.
        /// </summary>
        public OcularLayerVmMetadata() : base("Ocular Layer")
        {
            _layerMetadata = new LayerMetadata();
            _treeSpeciesMetadata = new LayerTreeSpeciesMetadata();
        }

        public PropertyMetadata Code => _layerMetadata.Code;

        public PropertyMetadata Density => _layerMetadata.Density;

        public PropertyMetadata Species1
        {
            get
            {
                // If Species carried Name "Species" and Property "Species", this getter would give
                // "Species 1" and "Species1". The digit must match the getter's own number so that
                // each slot names a distinct property.
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 1";
                meta.Property = meta.Property + "1";
                return meta;
            }
        }

        public PropertyMetadata Species2
        {
            get
            {
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 2";
                meta.Property = meta.Property + "2";
                return meta;
            }
        }

        public PropertyMetadata Species3
        {
            get
            {
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 3";
                meta.Property = meta.Property + "3";
                return meta;
            }
        }

        public PropertyMetadata Species4
        {
            get
            {
                // Slots 4 to 6 follow the same pattern. A seventh slot would need another getter
                // with both suffixes changed, because nothing here loops over a count.
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 4";
                meta.Property = meta.Property + "4";
                return meta;
            }
        }

        public PropertyMetadata Species5
        {
            get
            {
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 5";
                meta.Property = meta.Property + "5";
                return meta;
            }
        }

        public PropertyMetadata Species6
        {
            get
            {
                var meta = _treeSpeciesMetadata.Species;
                meta.Name = meta.Name + " 6";
                meta.Property = meta.Property + "6";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent1
        {
            get
            {
                // Percentages use the same suffixing as species, so SpeciesPercent1 pairs with
                // Species1 only through the shared number.
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 1";
                meta.Property = meta.Property + "1";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent2
        {
            get
            {
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 2";
                meta.Property = meta.Property + "2";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent3
        {
            get
            {
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 3";
                meta.Property = meta.Property + "3";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent4
        {
            get
            {
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 4";
                meta.Property = meta.Property + "4";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent5
        {
            get
            {
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 5";
                meta.Property = meta.Property + "5";
                return meta;
            }
        }

        public PropertyMetadata SpeciesPercent6
        {
            get
            {
                // Slot 6 closes the numbered range, and with Species6 it completes the six
                // species-and-percent pairs this class describes.
                var meta = _treeSpeciesMetadata.SpeciesPercent;
                meta.Name = meta.Name + " 6";
                meta.Property = meta.Property + "6";
                return meta;
            }
        }
    }
}
