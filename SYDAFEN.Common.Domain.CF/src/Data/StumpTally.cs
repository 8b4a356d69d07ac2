/*
 * Represents one stump tally within a plot measurement: species and condition codes, diameters
 * inside and outside bark, length, frequency, sound wood percent and wildlife details, each stored
 * in a private field. Every setter passes the property name, the new value and a field reference
 * to the base Set, except PlotMeasurement, which goes through SetObject. Id and Comments come from
 * the CommentedIdSelfTracking base. GetProxy reads any of these values by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    ///  Stump Tally Entity
    /// </summary>
    [Serializable]
    [EntityMap("StumpTally")]
    public class StumpTally : CommentedIdSelfTracking
    {
        // fields
        private string _barkRetention;
        /// <summary>
        /// Each string field whose property carries LookupSource holds a code from the lookup named
        /// by that attribute. Here every lookup name matches its property name.
        /// </summary>
        private string _damageAgent;
        /// <summary>
        /// Measurements are nullable, so an unrecorded value stays null instead of reading as zero.
        /// </summary>
        private float? _diameterInsideBark;
        private float? _diameterOutsideBark;
        private int? _frequency;
        private float? _length;
        /// <summary>
        /// The parent is held both as an object and as its Guid, and neither setter updates the
        /// other.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;
        private int? _soundWoodPercent;
        private string _treeSpecies;
        private string _wildlifeSpecies;
        private string _wildlifeUse;
        private string _woodCondition;

        /// <summary>
        ///Gets or sets the BarkRetention.
        ///
        /// </summary>
        ///  <value>The BarkRetention.</value>
        [EntityMap]
        [LookupSource("BarkRetention")]
        public string BarkRetention
        {
            get { return _barkRetention; }
            // Every setter repeats its property name as a string literal. Renaming a property also
            // means changing that string, and the compiler does not check the two against each
            // other.
            set { Set("BarkRetention", value, ref _barkRetention); }
        }

        /// <summary>
        ///Gets or sets the DamageAgent.
        ///
        /// </summary>
        ///  <value>The DamageAgent.</value>
        [EntityMap]
        [LookupSource("DamageAgent")]
        public string DamageAgent
        {
            get { return _damageAgent; }
            set { Set("DamageAgent", value, ref _damageAgent); }
        }

        /// <summary>
        ///Gets or sets the DiameterInsideBark.
        ///
        /// </summary>
        ///  <value>The DiameterInsideBark.</value>
        [EntityMap]
        public float? DiameterInsideBark
        {
            get { return _diameterInsideBark; }
            set { Set("DiameterInsideBark", value, ref _diameterInsideBark); }
        }

        /// <summary>
        ///Gets or sets the DiameterOutsideBark.
        ///
        /// </summary>
        ///  <value>The DiameterOutsideBark.</value>
        [EntityMap]
        public float? DiameterOutsideBark
        {
            get { return _diameterOutsideBark; }
            set { Set("DiameterOutsideBark", value, ref _diameterOutsideBark); }
        }

        /// <summary>
        ///Gets or sets the Frequency.
        ///
        /// </summary>
        ///  <value>The Frequency.</value>
        [EntityMap]
        public int? Frequency
        {
            // Any int? goes straight to Set, including zero and negatives, with no check in this
            // class.
            get { return _frequency; }
            set { Set("Frequency", value, ref _frequency); }
        }

        /// <summary>
        ///Gets or sets the Length.
        ///
        /// </summary>
        ///  <value>The Length.</value>
        [EntityMap]
        public float? Length
        {
            // Length, like the diameters, is a float? with no unit or range enforced here.
            get { return _length; }
            set { Set("Length", value, ref _length); }
        }

        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            // PlotMeasurement uses SetObject and has no EntityMap attribute. PlotMeasurementId is
            // the member of the pair that is marked EntityMap.
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        /// <summary>
        ///Gets or sets the PlotMeasurementId.
        ///
        /// </summary>
        ///  <value>The PlotMeasurementId.</value>
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            // Guid is a value type, so an unset id reads as Guid.Empty, never null.
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        /// <summary>
        ///Gets or sets the SoundWoodPercent.
        ///
        /// </summary>
        ///  <value>The SoundWoodPercent.</value>
        [EntityMap]
        public int? SoundWoodPercent
        {
            // Sound wood percent is passed to Set unchanged, so a value above 100 is not clamped
            // here.
            get { return _soundWoodPercent; }
            set { Set("SoundWoodPercent", value, ref _soundWoodPercent); }
        }

        /// <summary>
        ///Gets or sets the TreeSpecies.
        ///
        /// </summary>
        ///  <value>The TreeSpecies.</value>
        [EntityMap]
        [LookupSource("TreeSpecies")]
        public string TreeSpecies
        {
            get { return _treeSpecies; }
            set { Set("TreeSpecies", value, ref _treeSpecies); }
        }

        /// <summary>
        ///Gets or sets the WildlifeSpecies.
        ///
        /// </summary>
        ///  <value>The WildlifeSpecies.</value>
        [EntityMap]
        [LookupSource("WildlifeSpecies")]
        public string WildlifeSpecies
        {
            get { return _wildlifeSpecies; }
            set { Set("WildlifeSpecies", value, ref _wildlifeSpecies); }
        }

        /// <summary>
        ///Gets or sets the WildlifeUse.
        ///
        /// </summary>
        ///  <value>The WildlifeUse.</value>
        [EntityMap]
        [LookupSource("WildlifeUse")]
        public string WildlifeUse
        {
            get { return _wildlifeUse; }
            set { Set("WildlifeUse", value, ref _wildlifeUse); }
        }

        /// <summary>
        ///Gets or sets the WoodCondition.
        ///
        /// </summary>
        ///  <value>The WoodCondition.</value>
        [EntityMap]
        [LookupSource("WoodCondition")]
        public string WoodCondition
        {
            get { return _woodCondition; }
            set { Set("WoodCondition", value, ref _woodCondition); }
        }

        /// <summary>
        /// Returns a property value by exact, case-sensitive name. For example, "Length" yields the
        /// boxed float?, while "length" falls to default. A null obj returns null without a cast,
        /// and an obj that is not a StumpTally throws InvalidCastException at the cast.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retout = null;
            if (obj != null)
            {
                var objStumpTally = (StumpTally)obj;

                // The switch compares strings by value, so a case label must match a property name
                // exactly for that property to be readable.
                switch (name)
                {
                    case "Id":
                        {
                            retout = objStumpTally.Id;
                            break;
                        }

                    // Comments is not declared in this class and is read from the inherited
                    // member.
                    case "Comments":
                        {
                            retout = objStumpTally.Comments;
                            break;
                        }

                    case "BarkRetention":
                        {
                            retout = objStumpTally.BarkRetention;
                            break;
                        }

                    case "DamageAgent":
                        {
                            retout = objStumpTally.DamageAgent;
                            break;
                        }

                    case "DiameterInsideBark":
                        {
                            // A DiameterInsideBark with no value boxes to null, so the caller sees
                            // the same null as for a null obj.
                            retout = objStumpTally.DiameterInsideBark;
                            break;
                        }

                    case "DiameterOutsideBark":
                        {
                            retout = objStumpTally.DiameterOutsideBark;
                            break;
                        }

                    case "Frequency":
                        {
                            retout = objStumpTally.Frequency;
                            break;
                        }

                    case "Length":
                        {
                            retout = objStumpTally.Length;
                            break;
                        }

                    case "SoundWoodPercent":
                        {
                            retout = objStumpTally.SoundWoodPercent;
                            break;
                        }

                    case "TreeSpecies":
                        {
                            retout = objStumpTally.TreeSpecies;
                            break;
                        }

                    // Returns whatever PlotMeasurement currently holds, which may be null even
                    // when PlotMeasurementId is set.
                    case "PlotMeasurement":
                        {
                            retout = objStumpTally.PlotMeasurement;
                            break;
                        }

                    case "PlotMeasurementId":
                        {
                            retout = objStumpTally.PlotMeasurementId;
                            break;
                        }

                    case "WildlifeSpecies":
                        {
                            retout = objStumpTally.WildlifeSpecies;
                            break;
                        }

                    case "WildlifeUse":
                        {
                            retout = objStumpTally.WildlifeUse;
                            break;
                        }

                    case "WoodCondition":
                        {
                            retout = objStumpTally.WoodCondition;
                            break;
                        }

                    // Any name without a case, such as a misspelling, is passed with the instance
                    // to GetProxyOutOfRange. If that call returns normally, retout is still null
                    // and null is returned.
                    default:
                        {
                            Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, objStumpTally);
                            break;
                        }
                }
            }

            return retout;
        }
    }
}
