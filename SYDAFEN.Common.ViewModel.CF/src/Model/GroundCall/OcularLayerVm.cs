/*
 * Wraps one OcularLayer domain object for editing. Code, Comments, Density and Id read and write
 * straight through to that object. The six numbered species and percent pairs live as
 * OcularLayerTreeSpecies entries in the layer's TreeSpecies collection, keyed by Sequence 1 to 6.
 * Setting a pair value finds the entry for that sequence, creating or reviving one when a non-null
 * value arrives, then writes the value, and removes the entry if it then reports CanDelete.
 * Getters never read the private backing fields; those fields only receive what is passed to
 * SetNotifiable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    public class OcularLayerVm : CommentedIdSelfTracking
    {
        /// <summary>
        /// A new view model starts with a fresh OcularLayer flagged as a placeholder, so
        /// IsPlaceHolder is true until that flag changes on the layer or another layer is assigned.
        /// </summary>
        public OcularLayerVm()
        {
            var ocularLayer = new OcularLayer();
            ocularLayer.IsPlaceHolder = true;
            OcularLayer = ocularLayer;
        }

        private string _code;

        [LookupSource("Layer")]
        public string Code
        {
            // Code, Comments, Density and Id all read through OcularLayer, so they need a non-null
            // layer and reflect changes made on the layer directly.
            get { return OcularLayer.Code; }
            set
            {
                // The layer is written first, so by the time SetNotifiable runs the getter already
                // returns the new value; _code is never read back.
                OcularLayer.Code = value;
                SetNotifiable(() => Code, value, ref _code);
            }
        }        

        private string _comments;

        [XmlIgnore]
        public override string Comments
        {
            get { return OcularLayer.Comments; }
            set
            {
                OcularLayer.Comments = value;
                SetNotifiable(() => Comments, value, ref _comments);
            }
        }        

        private int? _density;

        public int? Density
        {
            get
            {
                return OcularLayer.Density;
            }
            set
            {
                OcularLayer.Density = value;
                SetNotifiable(() => Density, value, ref _density);
            }
        }

        /// <summary>
        /// The wrapped layer's Id is the identity of this view model, and setting it does not go
        /// through SetNotifiable.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return OcularLayer.Id;
            }
            set
            {
                OcularLayer.Id = value;
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Adds the Id of each entry in TreeSpecies to the inherited ids and copies the
                // result into a List, so later changes to TreeSpecies do not alter a list already
                // returned.
                return base.InstanceIds
                    .Concat(TreeSpecies.Select(vlc => vlc.Id))
                    .ToList();
            }
        }

        public override bool IsPlaceHolder
        {
            get
            {
                return OcularLayer != null && OcularLayer.IsPlaceHolder;
            }
        }

        public OcularLayer OcularLayer { get; set; }

        private string _species1;

        public string Species1
        {
            // Species1 to Species6 and SpeciesPercent1 to SpeciesPercent6 each map a fixed
            // sequence number onto TreeSpecies. The setter edits or creates the entry before
            // calling SetNotifiable, and the getter reads the entry, not the backing field.
            get { return GetSpecies(1); }
            set { SetSpecies(1, value); SetNotifiable(() => Species1, value, ref _species1); }
        }

        private string _species2;

        public string Species2
        {
            get { return GetSpecies(2); }
            set { SetSpecies(2, value); SetNotifiable(() => Species2, value, ref _species2); }
        }

        private string _species3;

        public string Species3
        {
            get { return GetSpecies(3); }
            set { SetSpecies(3, value); SetNotifiable(() => Species3, value, ref _species3); }
        }

        private string _species4;

        public string Species4
        {
            get { return GetSpecies(4); }
            set { SetSpecies(4, value); SetNotifiable(() => Species4, value, ref _species4); }
        }

        private string _species5;

        public string Species5
        {
            get { return GetSpecies(5); }
            set { SetSpecies(5, value); SetNotifiable(() => Species5, value, ref _species5); }
        }

        private string _species6;

        public string Species6
        {
            get { return GetSpecies(6); }
            set { SetSpecies(6, value); SetNotifiable(() => Species6, value, ref _species6); }
        }

        private int? _speciesPercent1;

        public int? SpeciesPercent1
        {
            get { return GetSpeciesPercent(1); }
            set { SetSpeciesPercent(1, value); SetNotifiable(() => SpeciesPercent1, value, ref _speciesPercent1); }
        }

        private int? _speciesPercent2;

        public int? SpeciesPercent2
        {
            get { return GetSpeciesPercent(2); }
            set { SetSpeciesPercent(2, value); SetNotifiable(() => SpeciesPercent2, value, ref _speciesPercent2); }
        }

        private int? _speciesPercent3;

        public int? SpeciesPercent3
        {
            get { return GetSpeciesPercent(3); }
            set { SetSpeciesPercent(3, value); SetNotifiable(() => SpeciesPercent3, value, ref _speciesPercent3); }
        }

        private int? _speciesPercent4;

        public int? SpeciesPercent4
        {
            get { return GetSpeciesPercent(4); }
            set { SetSpeciesPercent(4, value); SetNotifiable(() => SpeciesPercent4, value, ref _speciesPercent4); }
        }

        private int? _speciesPercent5;

        public int? SpeciesPercent5
        {
            get { return GetSpeciesPercent(5); }
            set { SetSpeciesPercent(5, value); SetNotifiable(() => SpeciesPercent5, value, ref _speciesPercent5); }
        }

        private int? _speciesPercent6;

        public int? SpeciesPercent6
        {
            get { return GetSpeciesPercent(6); }
            set { SetSpeciesPercent(6, value); SetNotifiable(() => SpeciesPercent6, value, ref _speciesPercent6); }
        }

        public string SpeciesComposition
        {
            get
            {
                // A null species or percent formats as an empty string, and Trim removes only the
                // outer spaces. Example: pairs (A, 60) and (B, 40) followed by four empty pairs
                // give "A 60 B 40". Pairs (A, 60), then an empty pair, then (C, 20) give "A 60   C
                // 20", with three spaces in the gap.
                return string.Format(
                    "{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11}",
                    Species1, SpeciesPercent1,
                    Species2, SpeciesPercent2,
                    Species3, SpeciesPercent3,
                    Species4, SpeciesPercent4,
                    Species5, SpeciesPercent5,
                    Species6, SpeciesPercent6)
                    .Trim();
            }
        }

        public IIdSelfTrackingCollection<OcularLayerTreeSpecies> TreeSpecies
        {
            get
            {
                // Without a wrapped layer, each read returns a new empty collection, so entries
                // added to it are not kept.
                return OcularLayer != null
                           ? OcularLayer.TreeSpecies
                           : new IdSelfTrackingCollection<OcularLayerTreeSpecies>();
            }
        }

        /// <summary>
        /// Returns the entry for sequence, or null when none exists and value is null, so clearing
        /// an empty slot creates nothing. SingleOrDefault throws if two entries share a sequence,
        /// so at most one entry may exist per sequence. For a non-null value with no entry, a
        /// deleted entry with that sequence is reused before a new placeholder is built for the
        /// layer's Id.
        /// </summary>
        private OcularLayerTreeSpecies GetOrCreateLayerTreeSpecies(int sequence, object value)
        {
            var treeSpeciesCount = TreeSpecies.Count(ts => ts.Sequence == sequence);
            var treeSpecies = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);
            if (treeSpecies == null && value != null)
            {
                treeSpecies = TreeSpecies.Deleted.Cast<OcularLayerTreeSpecies>()
                    .SingleOrDefault(ts => ts.Sequence == sequence);
                if (treeSpecies == null)
                {
                    treeSpecies = new OcularLayerTreeSpecies
                    {
                        OcularLayerId = OcularLayer.Id,
                        Sequence = sequence,
                        IsPlaceHolder = true
                    };
                }
                // Tracking is reset on the entry, then switched off on both the collection and the
                // entry for the Add. Only the collection's tracking is switched back on here, so
                // the entry is left with its tracking off.
                treeSpecies.ResetTracking();
                TreeSpecies.TrackingOff();
                treeSpecies.TrackingOff();
                TreeSpecies.Add(treeSpecies);
                TreeSpecies.TrackingOn();
            }
            return treeSpecies;
        }

        /// <summary>
        /// Works like the CalculatedLayerVm version: a null obj gives null, any other type throws
        /// on the cast, and an unknown name goes to ProxyData.GetProxyOutOfRange while null is
        /// returned. Species values come through the getters, so they reflect TreeSpecies.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object ret = null;

            if (obj != null)
            {
                var ocularLayerVm = (OcularLayerVm)obj;
                switch (name)
                {
                    case "Id": ret = ocularLayerVm.Id; break;
                    case "Code": ret = ocularLayerVm.Code; break;
                    case "Comments": ret = ocularLayerVm.Comments; break;
                    case "Density": ret = ocularLayerVm.Density; break;
                    case "OcularLayer": ret = ocularLayerVm.OcularLayer; break;
                    case "Species1": ret = ocularLayerVm.Species1; break;
                    case "Species2": ret = ocularLayerVm.Species2; break;
                    case "Species3": ret = ocularLayerVm.Species3; break;
                    case "Species4": ret = ocularLayerVm.Species4; break;
                    case "Species5": ret = ocularLayerVm.Species5; break;
                    case "Species6": ret = ocularLayerVm.Species6; break;
                    case "SpeciesPercent1": ret = ocularLayerVm.SpeciesPercent1; break;
                    case "SpeciesPercent2": ret = ocularLayerVm.SpeciesPercent2; break;
                    case "SpeciesPercent3": ret = ocularLayerVm.SpeciesPercent3; break;
                    case "SpeciesPercent4": ret = ocularLayerVm.SpeciesPercent4; break;
                    case "SpeciesPercent5": ret = ocularLayerVm.SpeciesPercent5; break;
                    case "SpeciesPercent6": ret = ocularLayerVm.SpeciesPercent6; break;
                    case "TreeSpecies": ret = ocularLayerVm.TreeSpecies; break;
                    default: ProxyData.GetProxyOutOfRange(name, ocularLayerVm); break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Both lookups return null for a missing sequence and throw if more than one entry has
        /// that sequence.
        /// </summary>
        private string GetSpecies(int sequence)
        {
            var species = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);
            return species != null ? species.Species : null;
        }

        private int? GetSpeciesPercent(int sequence)
        {
            var species = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);
            int? ret;

            if (species == null)
            {
                ret = null;
            }
            else
            {
                ret = species.SpeciesPercent;
            }
            return ret;
        }

        /// <summary>
        /// The value is written before CanDelete is checked, so the check sees the entry after the
        /// change; when CanDelete holds, the entry is removed from TreeSpecies. Passing null for a
        /// slot with no entry does nothing.
        /// </summary>
        private void SetSpecies(int sequence, string species)
        {
            var ocularLayerTreeSpecies = GetOrCreateLayerTreeSpecies(sequence, species);
            if (ocularLayerTreeSpecies != null)
            {
                ocularLayerTreeSpecies.Species = species;
                if (ocularLayerTreeSpecies.CanDelete)
                {
                    TreeSpecies.Remove(ocularLayerTreeSpecies);
                }
            }
        }

        /// <summary>
        /// Mirrors SetSpecies for the percent, so a non-null percent can create an entry even while
        /// its species is still null.
        /// </summary>
        private void SetSpeciesPercent(int sequence, int? percent)
        {
            var ocularLayerTreeSpecies = GetOrCreateLayerTreeSpecies(sequence, percent);
            if (ocularLayerTreeSpecies != null)
            {
                ocularLayerTreeSpecies.SpeciesPercent = percent;
                if (ocularLayerTreeSpecies.CanDelete)
                {
                    TreeSpecies.Remove(ocularLayerTreeSpecies);
                }
            }
        }
    }
}
