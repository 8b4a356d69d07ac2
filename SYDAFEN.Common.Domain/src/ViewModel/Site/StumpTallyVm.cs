/*
 * Holds one stump tally row as a change-tracked view model. Each mapped property keeps its value
 * in a private field and writes it through the inherited Set, passing its own name as a string
 * literal, while attributes on the property declare its storage mapping, XML form and lookup list.
 * GetProxy reads values back by the same names through a switch, so the literal in each setter,
 * the property name and the proxy case have to stay spelled alike. PlotMeasurementId links each
 * row to its plot measurement.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.ViewModel.Site
{
    /// <summary>
    /// A tallied stump on a plot measurement. The XML and storage mappings are declared property by
    /// property, so a new field needs both EntityMap and a case in GetProxy.
    /// </summary>
    [Table("StumpTally", 1, SqlOperationMode.Try)]
    [EntityMap("StumpTally")]
    public class StumpTallyVm : CommentedIdSelfTracking
    {
        private string _barkRetention;
        private string _damageAgent;
        /// <summary>
        /// Diameters and Length are nullable floats, so an unrecorded measurement stays null
        /// instead of becoming 0, and 0 can still be stored as a real value.
        /// </summary>
        private float? _diameterInsideBark;
        private float? _diameterOutsideBark;
        private int? _frequency;
        private float? _length;
        /// <summary>
        /// This is a non-nullable Guid, so a new instance holds Guid.Empty until a value is set; it
        /// has no null state the way the other fields do.
        /// </summary>
        private Guid _plotMeasurementId;
        private int? _soundWoodPercent;

        private string _treeSpecies;

        [EntityMap]
        [LookupSource("BarkRetention")]
        [XmlElement(IsNullable = true)]
        public string BarkRetention
        {
            get => _barkRetention;
            // Set gets the property name as a literal, so renaming this property means changing
            // the literal and the matching GetProxy case together, or the two drift apart.
            set => Set("BarkRetention", value, ref _barkRetention);
        }

        [EntityMap]
        [LookupSource("DamageAgent")]
        [XmlElement(IsNullable = true)]
        public string DamageAgent
        {
            get => _damageAgent;
            set => Set("DamageAgent", value, ref _damageAgent);
        }

        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? DiameterInsideBark
        {
            get => _diameterInsideBark;
            set => Set("DiameterInsideBark", value, ref _diameterInsideBark);
        }

        /// <summary>
        /// DiameterOutsideBark and Frequency carry no IsNullable, so when null they are left out of
        /// the XML rather than written as a nil element.
        /// </summary>
        [EntityMap]
        public float? DiameterOutsideBark
        {
            get => _diameterOutsideBark;
            set => Set("DiameterOutsideBark", value, ref _diameterOutsideBark);
        }

        [EntityMap]
        public int? Frequency
        {
            get => _frequency;
            set => Set("Frequency", value, ref _frequency);
        }

        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? Length
        {
            get => _length;
            set => Set("Length", value, ref _length);
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get => _plotMeasurementId;
            set => Set("PlotMeasurementId", value, ref _plotMeasurementId);
        }

        /// <summary>
        /// ReportLink and Sort are plain properties with no change tracking. Only ReportLink can be
        /// read through GetProxy; Sort has no case there.
        /// </summary>
        [XmlElement(IsNullable = true)] public string ReportLink { get; set; }

        [XmlElement(IsNullable = true)] public string Sort { get; set; }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public int? SoundWoodPercent
        {
            get => _soundWoodPercent;
            set => Set("SoundWoodPercent", value, ref _soundWoodPercent);
        }

        [EntityMap]
        [LookupSource("TreeSpecies")]
        [XmlElement(IsNullable = true)]
        public string TreeSpecies
        {
            get => _treeSpecies;
            set => Set("TreeSpecies", value, ref _treeSpecies);
        }

        [EntityMap]
        [LookupSource("WildlifeSpecies")]
        [XmlElement(IsNullable = true)]
        public string WildlifeSpecies
        {
            // The backing field is spelled _wildLifeSpecies, but the tracked property name stays
            // "WildlifeSpecies".
            get => _wildLifeSpecies;
            set => Set("WildlifeSpecies", value, ref _wildLifeSpecies);
        }

        [EntityMap]
        [LookupSource("WildlifeUse")]
        [XmlElement(IsNullable = true)]
        public string WildlifeUse
        {
            get => _wildlifeUse;
            set => Set("WildlifeUse", value, ref _wildlifeUse);
        }

        [EntityMap]
        [LookupSource("WoodCondition")]
        [XmlElement(IsNullable = true)]
        public string WoodCondition
        {
            get => _woodCondition;
            set => Set("WoodCondition", value, ref _woodCondition);
        }

        #region Fields

        private string _wildLifeSpecies;

        private string _wildlifeUse;

        private string _woodCondition;

        #endregion


        #region Proxy

        /// <summary>
        /// Returns a property value looked up by name. Names that are not handled go to
        /// GetProxyOutOfRange, and the method then returns null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object proxy = null;
            if (obj != null)
            {
                // The cast is unchecked, so passing an object of another type throws
                // InvalidCastException instead of returning null.
                var vm = (StumpTallyVm)obj;

                switch (name)
                {
                    // Id and Comments are not declared in this class; they are read from the
                    // CommentedIdSelfTracking base, which lets GetProxy cover inherited values as
                    // well.
                    case "Id":
                        proxy = vm.Id;
                        break;
                    case "Comments":
                        proxy = vm.Comments;
                        break;
                    case "PlotMeasurementId":
                        // A Guid is boxed here and is never null, so this case always yields a
                        // value, Guid.Empty for a row whose plot measurement was never set.
                        proxy = vm.PlotMeasurementId;
                        break;
                    case "BarkRetention":
                        proxy = vm.BarkRetention;
                        break;
                    case "DamageAgent":
                        proxy = vm.DamageAgent;
                        break;
                    case "DiameterInsideBark":
                        // Boxing a nullable with no value gives a null reference, so a caller gets
                        // null both for an unset measurement and for an unknown name; for example,
                        // Length left unset and a name of "Lenght" both return null.
                        proxy = vm.DiameterInsideBark;
                        break;
                    case "DiameterOutsideBark":
                        proxy = vm.DiameterOutsideBark;
                        break;
                    case "Frequency":
                        proxy = vm.Frequency;
                        break;
                    case "Length":
                        proxy = vm.Length;
                        break;
                    case "SoundWoodPercent":
                        proxy = vm.SoundWoodPercent;
                        break;
                    case "TreeSpecies":
                        proxy = vm.TreeSpecies;
                        break;
                    case "WildlifeSpecies":
                        proxy = vm.WildlifeSpecies;
                        break;
                    case "WildlifeUse":
                        proxy = vm.WildlifeUse;
                        break;
                    case "WoodCondition":
                        proxy = vm.WoodCondition;
                        break;
                    case "ReportLink":
                        proxy = vm.ReportLink;
                        break;
                    // Sort and any misspelled name end up here. The helper gets the name and the
                    // instance, the proxy stays null, and the method still returns normally unless
                    // that helper throws.
                    default:
                        ProxyData.GetProxyOutOfRange(name, vm);
                        break;
                }
            }

            // When obj is null the switch is skipped entirely, so null comes back without the
            // out-of-range helper being called.
            return proxy;
        }

        #endregion
    }
}
