/*
 * Describes the fields of a calculated layer view model using the layer metadata and the layer
 * tree species metadata. Layer-wide values (basal area, code and density) are passed through
 * unchanged. Each per-species value comes in two numbered copies, made by appending a suffix to
 * the species metadata's display name and property name. Species composition and the ocular
 * species entries are built here with their own length limits.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    public class CalculatedLayerVmMetadata : CommentedClassMetadata<CalculatedLayerVm>
    {
        private readonly LayerMetadata _layerMetadata;
        private readonly LayerTreeSpeciesMetadata _treeSpeciesMetadata;

        /// <summary>
        /// Both source metadata objects are created once per instance and read by every getter that
        /// reuses them.
        /// </summary>
        public CalculatedLayerVmMetadata() : base("Calculated Layer")
        {
            _layerMetadata = new LayerMetadata();
            _treeSpeciesMetadata = new LayerTreeSpeciesMetadata();
        }

        public PropertyMetadata AverageHeight1
        {
            get
            {
                // Suffixing turns one species field into two view-model fields. A Name of "Average
                // Height" with Property "AverageHeight" would become "Average Height 1" and
                // "AverageHeight1", which differ from the 2 copy below.
                var meta = _treeSpeciesMetadata.AverageHeight;
                meta.Name = meta.Name + " 1";
                meta.Property = meta.Property + "1";
                return meta;
            }
        }

        public PropertyMetadata AverageHeight2
        {
            get
            {
                var meta = _treeSpeciesMetadata.AverageHeight;
                meta.Name = meta.Name + " 2";
                meta.Property = meta.Property + "2";
                return meta;
            }
        }

        public PropertyMetadata AverageTotalAge1
        {
            get
            {
                var meta = _treeSpeciesMetadata.AverageTotalAge;
                meta.Name = meta.Name + " 1";
                meta.Property = meta.Property + "1";
                return meta;
            }
        }

        public PropertyMetadata AverageTotalAge2
        {
            get
            {
                var meta = _treeSpeciesMetadata.AverageTotalAge;
                meta.Name = meta.Name + " 2";
                meta.Property = meta.Property + "2";
                return meta;
            }
        }

        /// <summary>
        /// Layer-wide values need no suffix, so the layer metadata is returned as is.
        /// </summary>
        public PropertyMetadata BasalArea => _layerMetadata.BasalArea;

        public PropertyMetadata Code => _layerMetadata.Code;

        public PropertyMetadata Density => _layerMetadata.Density;

        /// <summary>
        /// No source metadata is reused here, so this entry is built fresh on each read with a
        /// 42-character limit.
        /// </summary>
        public PropertyMetadata SpeciesComposition
        {
            get
            {
                var meta = new PropertyMetadata
                {
                    MaxLen = 42,
                    Name = "Species Composition",
                    Property = "SpeciesComposition"
                };
                return meta;
            }
        }

        public PropertyMetadata OcularSpecies
        {
            get
            {
                var meta = new PropertyMetadata
                {
                    MaxLen = 42,
                    Name = "Ocular Species",
                    Property = "OcularSpecies"
                };
                return meta;
            }
        }

        /// <summary>
        /// A single ocular species entry allows only 3 characters, against 42 for the combined
        /// OcularSpecies text. Its name joins the digit without the space that the suffixed entries
        /// above use.
        /// </summary>
        public PropertyMetadata OcularSpecies1
        {
            get
            {
                var Metadata = new PropertyMetadata
                {
                    MaxLen = 3,
                    Name = "Ocular Species1",
                    Property = "OcularSpecies1"
                };
                return Metadata;
            }
        }

        public PropertyMetadata OcularSpecies2
        {
            get
            {
                var Metadata = new PropertyMetadata
                {
                    MaxLen = 3,
                    Name = "Ocular Species2",
                    Property = "OcularSpecies2"
                };
                return Metadata;
            }
        }
    }
}
