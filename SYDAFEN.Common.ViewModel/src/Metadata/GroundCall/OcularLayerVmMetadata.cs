/*
 * Describes the properties of OcularLayerVm to the metadata framework under the class name 'Ocular
 * Layer'. Code and density come straight from a LayerMetadata instance. Six species slots and six
 * matching percent slots are all derived from the single Species and SpeciesPercent entries of
 * LayerTreeSpeciesMetadata. Each numbered getter reads its template and then appends its slot
 * number, so the view model is expected to expose properties named with those digits.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    public class OcularLayerVmMetadata
                : Domain.Metadata.Core.CommentedClassMetadata<Model.GroundCall.OcularLayerVm>
    {
        /// <summary>
        /// Read by Code and Density, which hand back its entries without change.
        /// </summary>
        private readonly Domain.Metadata.GroundCall.LayerMetadata _layerMetadata;
        private readonly Domain.Metadata.GroundCall.LayerTreeSpeciesMetadata _treeSpeciesMetadata;

        /// <summary>
        /// Creates both helpers once; the two pass-through getters and all twelve numbered getters
        /// read these same instances.
        /// </summary>
        public OcularLayerVmMetadata()
            : base("Ocular Layer")
        {
            this._layerMetadata = new Domain.Metadata.GroundCall.LayerMetadata();
            this._treeSpeciesMetadata = new Domain.Metadata.GroundCall.LayerTreeSpeciesMetadata();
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
        /// Species1 to Species6 each take the species entry and suffix it with their slot number: a
        /// space and the digit on the display name, and the bare digit on the bound property. So a
        /// property 'Species' would bind as 'Species1' and show as 'Species 1'.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata Species1
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 1";
                property.Property = property.Property + "1";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata Species2
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 2";
                property.Property = property.Property + "2";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata Species3
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 3";
                property.Property = property.Property + "3";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata Species4
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 4";
                property.Property = property.Property + "4";
                return property;
            }
        }
        public Domain.Metadata.Core.PropertyMetadata Species5
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 5";
                property.Property = property.Property + "5";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata Species6
        {
            get
            {
                var property = this._treeSpeciesMetadata.Species;
                property.Name = property.Name + " 6";
                property.Property = property.Property + "6";
                return property;
            }
        }

        /// <summary>
        /// Applies the same suffixing to the species-percent entry, giving a percent slot beside
        /// each species slot: SpeciesPercent n pairs with Species n.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent1
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 1";
                property.Property = property.Property + "1";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent2
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 2";
                property.Property = property.Property + "2";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent3
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 3";
                property.Property = property.Property + "3";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent4
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 4";
                property.Property = property.Property + "4";
                return property;
            }
        }

        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent5
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 5";
                property.Property = property.Property + "5";
                return property;
            }
        }

        /// <summary>
        /// This is the last slot, because the metadata stops at six species. A seventh would need
        /// both a Species7 and a SpeciesPercent7 getter following this pattern.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata SpeciesPercent6
        {
            get
            {
                var property = this._treeSpeciesMetadata.SpeciesPercent;
                property.Name = property.Name + " 6";
                property.Property = property.Property + "6";
                return property;
            }
        }
    }
}
