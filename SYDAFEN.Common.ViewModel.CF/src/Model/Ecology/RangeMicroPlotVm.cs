/*
 * Presents a RangeMicroPlot and its layer weights as flat properties for editing. Simple
 * properties read straight from MicroPlot and, when set, write to MicroPlot and then pass the
 * value to the inherited Set with a private backing field. The forbs, graminoids and others
 * weights live in RangeMicroPlotLayer entries keyed by a code: reading finds the layer with that
 * code, setting a value creates or reuses one, and setting null removes it. MicroPlot must be
 * assigned before any other member is used, since every accessor dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class RangeMicroPlotVm : IdSelfTracking
    {
        #region private fields
        /// <summary>
        /// Layer codes marking which RangeMicroPlotLayer holds each weight; lookups use
        /// SingleOrDefault, so two layers with the same code make reads and writes throw.
        /// </summary>
        const string _FORBS_CODE = "2F";
        const string _GRAMINOIDS_CODE = "2G";
        const string _OTHERS_CODE = "1";

        /// <summary>
        /// Backing fields handed to Set; the getters read MicroPlot instead, so these only hold the
        /// last value assigned through a setter.
        /// </summary>
        string _collected;
        string _forageDegree;
        float? _forbsWeight;
        float? _graminoidsWeight;
        IIdSelfTrackingCollection<RangeMicroPlotLayer> _layers;
        float? _measuredArea;
        int _number;
        float? _othersWeight;

        /// <summary>
        /// On first use creates MicroPlot.Layers if it is null, then caches the layers whose
        /// RangeMicroPlotId matches MicroPlot.Id; the cache is not rebuilt later, so SetWeight
        /// changes it and MicroPlot.Layers together to keep them in step.
        /// </summary>
        IIdSelfTrackingCollection<RangeMicroPlotLayer> Layers
        {
            get
            {
                if (MicroPlot.Layers == null)
                {
                    MicroPlot.Layers = new IdSelfTrackingCollection<RangeMicroPlotLayer>();
                }
                return _layers ?? (_layers = MicroPlot.Layers.Where(layer => MicroPlot.Id == layer.RangeMicroPlotId).ToIdSelfTrackingCollection(false));
            }
        }
        #endregion

        #region Public Properties

        [LookupSource("YesNo")]
        public string Collected
        {
            get
            {
                return MicroPlot.Collected;
            }
            set
            {
                MicroPlot.Collected = value;
                Set(() => Collected, ref _collected, value);
            }
        }

        [LookupSource("HerbaceousForageDegree")]
        public string ForageDegree
        {
            get
            {
                return MicroPlot.ForageDegree;
            }
            set
            {
                MicroPlot.ForageDegree = value;
                Set(() => ForageDegree, ref _forageDegree, value);
            }
        }

        public float? ForbsWeight
        {
            // Reading a weight goes through Layers, so it can create an empty MicroPlot.Layers as
            // a side effect.
            get { return GetWeight(_FORBS_CODE); }
            set
            {
                SetWeight(_FORBS_CODE, value);
                Set(() => ForbsWeight, ref _forbsWeight, value);
            }
        }

        public float? GraminoidsWeight
        {
            get { return GetWeight(_GRAMINOIDS_CODE); }
            set
            {
                SetWeight(_GRAMINOIDS_CODE, value);
                Set(() => GraminoidsWeight, ref _graminoidsWeight, value);
            }
        }

        public float? MeasuredArea
        {
            get
            {
                return MicroPlot.MeasuredArea;
            }
            set
            {
                MicroPlot.MeasuredArea = value;
                Set(() => MeasuredArea, ref _measuredArea, value);
            }
        }

        public RangeMicroPlot MicroPlot { get; set; }

        public int Number
        {
            get
            {
                return MicroPlot.Number;
            }
            set
            {
                MicroPlot.Number = value;
                Set(() => Number, ref _number, value);
            }
        }

        public float? OthersWeight
        {
            get { return GetWeight(_OTHERS_CODE); }
            set
            {
                SetWeight(_OTHERS_CODE, value);
                Set(() => OthersWeight, ref _othersWeight, value);
            }
        }

        [XmlIgnore]
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Yields this view model's Id, then the micro-plot Id, then each layer Id;
                // a null MicroPlot.Layers contributes no layer Ids, since this getter does not
                // create it.
                IEnumerable<Guid> result = new[] { Id }.Concat(new[] { MicroPlot.Id });
                return result.Concat((MicroPlot.Layers ?? Enumerable.Empty<RangeMicroPlotLayer>()).Select(td => td.Id)).ToList();
            }
        }

        /// <summary>
        /// After moving the plot, each weight is read back and assigned through its own setter,
        /// which runs SetWeight and Set again with the same value; e.g. a "2F" layer weighing 3.5
        /// is rewritten as 3.5, and a missing code passes null and removes nothing.
        /// </summary>
        public Guid TransectId
        {
            get
            {
                return MicroPlot.TransectId;
            }
            set
            {
                MicroPlot.TransectId = value;

                // layers setting for table
                OthersWeight = Layer(_OTHERS_CODE);
                ForbsWeight = Layer(_FORBS_CODE);
                GraminoidsWeight = Layer(_GRAMINOIDS_CODE);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the named property of a RangeMicroPlotVm passed as object, or null when obj is
        /// null; obj of another type throws on the cast, and an unknown name is passed to
        /// ProxyData.GetProxyOutOfRange with null returned unless that call throws.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            var proxy = default(object);
            if (obj != null)
            {
                var thisObj = (RangeMicroPlotVm)obj;
                switch (name)
                {
                    case "Id":
                        proxy = thisObj.Id;
                        break;

                    case "Collected":
                        proxy = thisObj.Collected;
                        break;

                    case "ForageDegree":
                        proxy = thisObj.ForageDegree;
                        break;

                    case "ForbsWeight":
                        proxy = thisObj.ForbsWeight;
                        break;

                    case "GraminoidsWeight":
                        proxy = thisObj.GraminoidsWeight;
                        break;

                    case "Layers":
                        proxy = thisObj.Layers;
                        break;

                    case "MeasuredArea":
                        proxy = thisObj.MeasuredArea;
                        break;

                    case "MicroPlot":
                        proxy = thisObj.MicroPlot;
                        break;

                    case "Number":
                        proxy = thisObj.Number;
                        break;

                    case "OthersWeight":
                        proxy = thisObj.OthersWeight;
                        break;

                    case "TransectId":
                        proxy = thisObj.TransectId;
                        break;

                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, thisObj);
                        break;
                }
            }
            return proxy;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Null when no layer has the code, otherwise that layer's weight.
        /// </summary>
        float? GetWeight(string code)
        {
            var layer = Layers.SingleOrDefault(l => l.Code == code);
            return layer == null ? default(float?) : layer.Weight;
        }

        /// <summary>
        /// Same lookup as GetWeight; the TransectId setter uses it to read the current weights.
        /// </summary>
        float? Layer(string code)
        {
            var layer = Layers != null ? Layers.SingleOrDefault(l => l.Code == code) : null;
            return layer == null ? default(float?) : layer.Weight;
        }

        /// <summary>
        /// With a value: if no layer has the code, a matching layer from the collection's Deleted
        /// list is reused when present, otherwise a new one tied to MicroPlot.Id is made, and it is
        /// added to both collections before its weight is set. E.g. ForbsWeight = 2 with no "2F"
        /// layer adds one with Weight 2. With null, any layer for the code is removed from both
        /// collections.
        /// </summary>
        void SetWeight(string code, float? weight)
        {
            if (weight.HasValue)
            {
                if (Layers.All(layer => layer.Code != code))
                {
                    var newLayer = ((ISelfTracking)Layers).Deleted.Cast<RangeMicroPlotLayer>()
                        .SingleOrDefault(plotLayer => plotLayer.Code == code)
                                       ?? new RangeMicroPlotLayer { Code = code, RangeMicroPlotId = MicroPlot.Id };

                    Layers.Add(newLayer);
                    MicroPlot.Layers.Add(newLayer);
                }
                // Single is safe here because the branch above guarantees exactly one layer with
                // this code when none existed.
                Layers.Single(layer => layer.Code == code).Weight = weight.Value;
            }
            else
            {
                var layer = Layers.SingleOrDefault(t => t.Code == code);
                if (layer != null)
                {
                    Layers.Remove(layer);
                    MicroPlot.Layers.Remove(layer);
                }
            }
        }
        #endregion
    }
}
