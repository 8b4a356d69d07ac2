/*
 * Wraps a domain OcularLayer record so that its values appear as flat, bindable properties. Code,
 * Comments, Density and Id read and write the wrapped record, and the private fields only feed
 * SetNotifiable. Species1–6 and SpeciesPercent1–6 map onto the layer's TreeSpecies entries by
 * Sequence 1 to 6. Each setter finds or creates the entry, writes its value, and then removes the
 * entry if it reports CanDelete. The getters search TreeSpecies on every read, so no slot value is
 * cached in the view model.
 */
namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Domain.Attributes;
    using Domain.Data;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;


    public class OcularLayerVm : CommentedIdSelfTracking
    {
        private string _code;
        private string _comments;
        private int? _density;
        private string _species1;
        private string _species2;
        private string _species3;
        private string _species4;
        private string _species5;
        private string _species6;
        private int? _speciesPercent1;
        private int? _speciesPercent2;
        private int? _speciesPercent3;
        private int? _speciesPercent4;
        private int? _speciesPercent5;
        private int? _speciesPercent6;

        public OcularLayerVm()
        {
            // A new view model starts with a placeholder record, so IsPlaceHolder is true and the
            // pass-through properties have a target before a real layer is assigned.
            OcularLayer = new OcularLayer {IsPlaceHolder = true};
        }

        [LookupSource("Layer")]
        public string Code
        {
            get { return OcularLayer.Code; }
            // The record is written before SetNotifiable runs, so a listener that reads Code at
            // that point gets the new value from OcularLayer. The getter never reads _code.
            set
            {
                OcularLayer.Code = value;
                SetNotifiable(nameof(Code), value, ref _code);
            }
        }

        /// <summary>
        /// XmlIgnore keeps Comments out of XmlSerializer output for this view model; the text is
        /// stored on OcularLayer.
        /// </summary>
        [XmlIgnore]
        public override string Comments
        {
            get { return OcularLayer.Comments; }
            set
            {
                OcularLayer.Comments = value;
                SetNotifiable(nameof(Comments), value, ref _comments);
            }
        }

        public int? Density
        {
            get { return OcularLayer.Density; }
            set
            {
                OcularLayer.Density = value;
                SetNotifiable(nameof(Density), value, ref _density);
            }
        }

        /// <summary>
        /// Id has no backing field and raises no notification. It reads and writes OcularLayer.Id,
        /// which also becomes the OcularLayerId of species entries created by this class.
        /// </summary>
        public override Guid Id
        {
            get { return OcularLayer.Id; }
            set { OcularLayer.Id = value; }
        }


        /// <summary>
        /// Appends the id of every tree species entry to the base ids. ToList takes a snapshot, so
        /// later changes to the collection do not alter the returned sequence.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get {
                return base.InstanceIds.Concat(TreeSpecies.Select(vlc => vlc.Id)).ToList();
            }
        }

        /// <summary>
        /// A null OcularLayer counts as not a placeholder.
        /// </summary>
        public override bool IsPlaceHolder => OcularLayer != null && OcularLayer.IsPlaceHolder;

        public OcularLayer OcularLayer { get; set; }

        /// <summary>
        /// Each Species and SpeciesPercent setter updates the matching TreeSpecies entry first and
        /// then calls SetNotifiable with its own field. The getters never read those fields.
        /// </summary>
        public string Species1
        {
            get { return GetSpecies(1); }
            set
            {
                SetSpecies(1, value);
                SetNotifiable(nameof(Species1), value, ref _species1);
            }
        }

        public string Species2
        {
            get { return GetSpecies(2); }
            set
            {
                SetSpecies(2, value);
                SetNotifiable(nameof(Species2), value, ref _species2);
            }
        }

        public string Species3
        {
            get { return GetSpecies(3); }
            set
            {
                SetSpecies(3, value);
                SetNotifiable(nameof(Species3), value, ref _species3);
            }
        }

        public string Species4
        {
            get { return GetSpecies(4); }
            set
            {
                SetSpecies(4, value);
                SetNotifiable(nameof(Species4), value, ref _species4);
            }
        }

        public string Species5
        {
            get { return GetSpecies(5); }
            set
            {
                SetSpecies(5, value);
                SetNotifiable(nameof(Species5), value, ref _species5);
            }
        }

        public string Species6
        {
            get { return GetSpecies(6); }
            set
            {
                SetSpecies(6, value);
                SetNotifiable(nameof(Species6), value, ref _species6);
            }
        }

        public int? SpeciesPercent1
        {
            get { return GetSpeciesPercent(1); }
            set
            {
                SetSpeciesPercent(1, value);
                SetNotifiable(nameof(SpeciesPercent1), value, ref _speciesPercent1);
            }
        }

        public int? SpeciesPercent2
        {
            get { return GetSpeciesPercent(2); }
            set
            {
                SetSpeciesPercent(2, value);
                SetNotifiable(nameof(SpeciesPercent2), value, ref _speciesPercent2);
            }
        }

        public int? SpeciesPercent3
        {
            get { return GetSpeciesPercent(3); }
            set
            {
                SetSpeciesPercent(3, value);
                SetNotifiable(nameof(SpeciesPercent3), value, ref _speciesPercent3);
            }
        }

        public int? SpeciesPercent4
        {
            get { return GetSpeciesPercent(4); }
            set
            {
                SetSpeciesPercent(4, value);
                SetNotifiable(nameof(SpeciesPercent4), value, ref _speciesPercent4);
            }
        }

        public int? SpeciesPercent5
        {
            get { return GetSpeciesPercent(5); }
            set
            {
                SetSpeciesPercent(5, value);
                SetNotifiable(nameof(SpeciesPercent5), value, ref _speciesPercent5);
            }
        }

        public int? SpeciesPercent6
        {
            get { return GetSpeciesPercent(6); }
            set
            {
                SetSpeciesPercent(6, value);
                SetNotifiable(nameof(SpeciesPercent6), value, ref _speciesPercent6);
            }
        }

        /// <summary>
        /// Joins the six species and percent pairs with single spaces. Null parts become empty
        /// text, and Trim removes only the outer spaces. Example: Species1 "PL" with 60 and
        /// Species3 "SW" with 40, all others null, gives "PL 60", then three spaces, then "SW 40".
        /// </summary>
        public string SpeciesComposition => $"{Species1} {SpeciesPercent1} {Species2} {SpeciesPercent2} {Species3} {SpeciesPercent3} {Species4} {SpeciesPercent4} {Species5} {SpeciesPercent5} {Species6} {SpeciesPercent6}".Trim();

        /// <summary>
        /// With no OcularLayer, each read returns a new empty collection, so items added to it are
        /// not kept anywhere.
        /// </summary>
        public IIdSelfTrackingCollection<OcularLayerTreeSpecies> TreeSpecies
        {
            get
            {
                if (OcularLayer == null)
                {
                    IIdSelfTrackingCollection<OcularLayerTreeSpecies> emptyCollection =
                        new IdSelfTrackingCollection<OcularLayerTreeSpecies>();
                    return emptyCollection;
                }

                return OcularLayer.TreeSpecies;
            }
        }

        /// <summary>
        /// Returns the entry for sequence and creates one only when value is non-null; clearing a
        /// slot that has no entry returns null and changes nothing. A missing entry is first looked
        /// for among the collection's Deleted items so it can be reused; otherwise a new
        /// placeholder tied to OcularLayer.Id is made. SingleOrDefault throws
        /// InvalidOperationException if two entries share a sequence.
        /// </summary>
        private OcularLayerTreeSpecies GetOrCreateLayerTreeSpecies(int sequence, object value)
        {
            OcularLayerTreeSpecies layerTreeSpecies = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);
            if (layerTreeSpecies == null && value != null)
            {
                layerTreeSpecies =
                    TreeSpecies.Deleted.Cast<OcularLayerTreeSpecies>().SingleOrDefault(
                        ts => ts.Sequence == sequence) ?? new OcularLayerTreeSpecies
                {
                    OcularLayerId = OcularLayer.Id,
                    Sequence = sequence,
                    IsPlaceHolder = true
                };
                // The entry's tracking is reset, then tracking is switched off on both the
                // collection and the entry, so the Add runs with tracking off. Only the
                // collection's tracking is switched back on afterwards; the entry's stays off when
                // this method returns.
                layerTreeSpecies.ResetTracking();
                TreeSpecies.TrackingOff();
                layerTreeSpecies.TrackingOff();
                TreeSpecies.Add(layerTreeSpecies);
                TreeSpecies.TrackingOn();
            }
            return layerTreeSpecies;
        }

        /// <summary>
        /// Returns the named property's value, or null when obj is null. An unknown name is passed
        /// to ProxyData.GetProxyOutOfRange, and the method then returns null. A non-OcularLayerVm
        /// obj makes the cast throw.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                switch (name)
                {
                    case "Id":
                        result = ((OcularLayerVm)obj).Id;
                        break;
                    case "Code":
                        result = ((OcularLayerVm)obj).Code;
                        break;
                    case "Comments":
                        result = ((OcularLayerVm)obj).Comments;
                        break;
                    case "Density":
                        result = ((OcularLayerVm)obj).Density;
                        break;
                    case "OcularLayer":
                        result = ((OcularLayerVm)obj).OcularLayer;
                        break;
                    case "Species1":
                        result = ((OcularLayerVm)obj).Species1;
                        break;
                    case "Species2":
                        result = ((OcularLayerVm)obj).Species2;
                        break;
                    case "Species3":
                        result = ((OcularLayerVm)obj).Species3;
                        break;
                    case "Species4":
                        result = ((OcularLayerVm)obj).Species4;
                        break;
                    case "Species5":
                        result = ((OcularLayerVm)obj).Species5;
                        break;
                    case "Species6":
                        result = ((OcularLayerVm)obj).Species6;
                        break;
                    case "SpeciesPercent1":
                        result = ((OcularLayerVm)obj).SpeciesPercent1;
                        break;
                    case "SpeciesPercent2":
                        result = ((OcularLayerVm)obj).SpeciesPercent2;
                        break;
                    case "SpeciesPercent3":
                        result = ((OcularLayerVm)obj).SpeciesPercent3;
                        break;
                    case "SpeciesPercent4":
                        result = ((OcularLayerVm)obj).SpeciesPercent4;
                        break;
                    case "SpeciesPercent5":
                        result = ((OcularLayerVm)obj).SpeciesPercent5;
                        break;
                    case "SpeciesPercent6":
                        result = ((OcularLayerVm)obj).SpeciesPercent6;
                        break;
                    case "TreeSpecies":
                        result = ((OcularLayerVm)obj).TreeSpecies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, ((OcularLayerVm)obj));
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when no entry holds this sequence and throws when more than one does.
        /// GetSpeciesPercent below follows the same rule.
        /// </summary>
        private string GetSpecies(int sequence)
        {
            var ocularLayerTreeSpecies = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);

            if (ocularLayerTreeSpecies == null)
            {
                return null;
            }

            return ocularLayerTreeSpecies.Species;
        }

        private int? GetSpeciesPercent(int sequence)
        {
            var ocularLayerTreeSpecies = TreeSpecies.SingleOrDefault(ts => ts.Sequence == sequence);

            if (ocularLayerTreeSpecies == null)
            {
                return null;
            }

            return ocularLayerTreeSpecies.SpeciesPercent;
        }

        /// <summary>
        /// Setting null on a slot with no entry does nothing, because GetOrCreateLayerTreeSpecies
        /// returns null in that case. After the write, an entry whose CanDelete is true is removed
        /// from TreeSpecies.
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
        /// The same entry holds both the species and the percent, so writing the percent removes
        /// the entry only if CanDelete reports true after this write.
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
