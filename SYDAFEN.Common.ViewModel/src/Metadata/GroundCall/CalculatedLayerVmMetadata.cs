/*
 * Describes the properties of CalculatedLayerVm to the metadata framework under the class name
 * 'Calculated Layer'. Basal area, code and density are passed through unchanged from a
 * LayerMetadata instance. The numbered height and age entries are derived from
 * LayerTreeSpeciesMetadata by suffixing slot 1 or 2 onto the display name and bound property. The
 * species-composition and ocular-species entries are built inline with fixed lengths.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    public class CalculatedLayerVmMetadata
                : Domain.Metadata.Core.CommentedClassMetadata<Model.GroundCall.CalculatedLayerVm>
    {
        /// <summary>
        /// Supplies the layer-wide entries that BasalArea, Code and Density return as they are.
        /// </summary>
        private readonly Domain.Metadata.GroundCall.LayerMetadata _layerMetadata;
        private readonly Domain.Metadata.GroundCall.LayerTreeSpeciesMetadata _treeSpeciesMetadata;

        /// <summary>
        /// Both helpers are created here once, so every getter on this object reads the same two
        /// instances.
        /// </summary>
        public CalculatedLayerVmMetadata()
            : base("Calculated Layer")
        {
            this._layerMetadata = new Domain.Metadata.GroundCall.LayerMetadata();
            this._treeSpeciesMetadata = new Domain.Metadata.GroundCall.LayerTreeSpeciesMetadata();
        }

        /// <summary>
        /// Turns the species average-height entry into slot 1 by adding ' 1' to the display name
        /// and '1' to the bound property, so a property 'AverageHeight' would bind to
        /// 'AverageHeight1'. AverageHeight2 and the AverageTotalAge pair follow the same pattern.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata AverageHeight1
        {
            get
            {
                var property = this._treeSpeciesMetadata.AverageHeight;
                property.Name = property.Name + " 1";
                property.Property = property.Property + "1";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata AverageHeight2
        {
            get
            {
                var property = this._treeSpeciesMetadata.AverageHeight;
                property.Name = property.Name + " 2";
                property.Property = property.Property + "2";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata AverageTotalAge1
        {
            get
            {
                var property = this._treeSpeciesMetadata.AverageTotalAge;
                property.Name = property.Name + " 1";
                property.Property = property.Property + "1";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata AverageTotalAge2
        {
            get
            {
                var property = this._treeSpeciesMetadata.AverageTotalAge;
                property.Name = property.Name + " 2";
                property.Property = property.Property + "2";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata BasalArea
        {
            get { return this._layerMetadata.BasalArea; }
        }

        public Domain.Metadata.Core.PropertyMetadata Code
        {
            get { return this._layerMetadata.Code; }
        }

        public Domain.Metadata.Core.PropertyMetadata Density
        {
            get { return this._layerMetadata.Density; }
        }

        /// <summary>
        /// Built inline rather than from a helper, so each read yields a new object. The
        /// composition and ocular-species strings allow 42 characters, while the numbered ocular
        /// species codes below allow only 3.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata SpeciesComposition
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    MaxLen = 42,
                    Name = "Species Composition",
                    Property = "SpeciesComposition"
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata OcularSpecies
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    MaxLen = 42,
                    Name = "Ocular Species",
                    Property = "OcularSpecies"
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata OcularSpecies1
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    MaxLen = 3,
                    Name = "Ocular Species1",
                    Property = "OcularSpecies1"
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata OcularSpecies2
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    MaxLen = 3,
                    Name = "Ocular Species2",
                    Property = "OcularSpecies2"
                };
            }
        }
    }
}
