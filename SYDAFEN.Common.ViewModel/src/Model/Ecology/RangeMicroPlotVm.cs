/*
 * Exposes one range micro-plot as editable view-model properties and stores every edit in the
 * wrapped RangeMicroPlot entity. Collected, ForageDegree, MeasuredArea and Number read straight
 * from MicroPlot. The three weight properties each map to one layer code and go through GetWeight
 * and SetWeight. Those helpers keep a cached, filtered list of the plot's layers in step with
 * MicroPlot.Layers. MicroPlot must be assigned before any other member is used, because every
 * accessor dereferences it.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class RangeMicroPlotVm : IdSelfTracking
    {
        private const string _FORBS_CODE = "2F";
        private const string _GRAMINOIDS_CODE = "2G";
        private const string _OTHERS_CODE = "1";
        /// <summary>
        /// These backing fields are only passed to Set for change tracking; the getters read
        /// MicroPlot or the layers instead.
        /// </summary>
        private string _collected;
        private string _forageDegree;
        private float? _forbsWeight;
        private float? _graminoidsWeight;
        private IIdSelfTrackingCollection<RangeMicroPlotLayer> _layers;
        private float? _measuredArea;
        private int _number;
        private float? _othersWeight;

        [LookupSource("YesNo")]
        public string Collected
        {
            get { return MicroPlot.Collected; }
            set
            {
                MicroPlot.Collected = value;
                Set("Collected", value, ref _collected);
            }
        }

        [LookupSource("HerbaceousForageDegree")]
        public string ForageDegree
        {
            get { return MicroPlot.ForageDegree; }
            set
            {
                MicroPlot.ForageDegree = value;
                Set("ForageDegree", value, ref _forageDegree);
            }
        }

        public float? ForbsWeight
        {
            get { return GetWeight(_FORBS_CODE); }
            set
            {
                SetWeight(_FORBS_CODE, value);
                Set("ForbsWeight", value, ref _forbsWeight);
            }
        }

        public float? GraminoidsWeight
        {
            get { return GetWeight(_GRAMINOIDS_CODE); }
            set
            {
                SetWeight(_GRAMINOIDS_CODE, value);
                Set("GraminoidsWeight", value, ref _graminoidsWeight);
            }
        }

        /// <summary>
        /// Lists this view model's Id, the entity's Id and the Id of every layer in
        /// MicroPlot.Layers, unfiltered. A null layer list adds nothing. ToList makes the result a
        /// snapshot.
        /// </summary>
        [XmlIgnore]
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                return new[] { Id }
                    .Concat(new[] { MicroPlot.Id })
                    .Concat(MicroPlot.Layers?.Select(td => td.Id) ?? Enumerable.Empty<Guid>())
                    .ToList();
            }
        }

        /// <summary>
        /// Creates an empty MicroPlot.Layers when it is null. On first access it then copies the
        /// layers whose RangeMicroPlotId matches MicroPlot.Id into _layers, and later calls reuse
        /// that copy.
        /// </summary>
        private IIdSelfTrackingCollection<RangeMicroPlotLayer> Layers
        {
            get
            {
                if (MicroPlot.Layers == null)
                {
                    MicroPlot.Layers = new IdSelfTrackingCollection<RangeMicroPlotLayer>();
                }

                return _layers
                    ?? (_layers = MicroPlot.Layers
                        .Where(layer => MicroPlot.Id == layer.RangeMicroPlotId)
                        .ToIdSelfTrackingCollection());
            }
        }

        public float? MeasuredArea
        {
            get { return MicroPlot.MeasuredArea; }
            set
            {
                MicroPlot.MeasuredArea = value;
                Set("MeasuredArea", value, ref _measuredArea);
            }
        }

        public RangeMicroPlot MicroPlot { get; set; }

        public int Number
        {
            get { return MicroPlot.Number; }
            set
            {
                MicroPlot.Number = value;
                Set("Number", value, ref _number);
            }
        }

        public float? OthersWeight
        {
            get { return GetWeight(_OTHERS_CODE); }
            set
            {
                SetWeight(_OTHERS_CODE, value);
                Set("OthersWeight", value, ref _othersWeight);
            }
        }

        /// <summary>
        /// After storing the Id, each weight is read from its layer and assigned back through its
        /// setter. A layer with weight 3 gets 3 written back, and a missing layer yields null,
        /// which removes nothing. Layers are left as they were, while Set is still called for each
        /// weight.
        /// </summary>
        public Guid TransectId
        {
            get { return MicroPlot.TransectId; }
            set
            {
                MicroPlot.TransectId = value;

                OthersWeight = Layer(_OTHERS_CODE);
                ForbsWeight = Layer(_FORBS_CODE);
                GraminoidsWeight = Layer(_GRAMINOIDS_CODE);
            }
        }

        #region Proxy Members

        /// <summary>
        /// Maps a property name to its value on a RangeMicroPlotVm, including the private Layers. A
        /// null object gives null, and an unknown name is handed to ProxyData.GetProxyOutOfRange,
        /// which still leaves null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                RangeMicroPlotVm tObj = (RangeMicroPlotVm)obj;

                switch (name)
                {
                    case "Id": result = tObj.Id; break;
                    case "Collected": result = tObj.Collected; break;
                    case "ForageDegree": result = tObj.ForageDegree; break;
                    case "ForbsWeight": result = tObj.ForbsWeight; break;
                    case "GraminoidsWeight": result = tObj.GraminoidsWeight; break;
                    case "Layers": result = tObj.Layers; break;
                    case "MeasuredArea": result = tObj.MeasuredArea; break;
                    case "MicroPlot": result = tObj.MicroPlot; break;
                    case "Number": result = tObj.Number; break;
                    case "OthersWeight": result = tObj.OthersWeight; break;
                    case "TransectId": result = tObj.TransectId; break;
                    default: ProxyData.GetProxyOutOfRange(name, tObj); break;
                }
            }

            return result;
        }

        #endregion Proxy Members

        /// <summary>
        /// SingleOrDefault throws if two layers share the code, so at most one layer per code is
        /// expected.
        /// </summary>
        private float? GetWeight(string code)
        {
            RangeMicroPlotLayer layer = Layers.SingleOrDefault(l => l.Code == code);

            if (layer != null)
            {
                return layer.Weight;
            }

            return null;
        }

        /// <summary>
        /// Uses the same lookup as GetWeight; the null-conditional only guards Layers itself.
        /// </summary>
        private float? Layer(string code)
        {
            RangeMicroPlotLayer layer = Layers?.SingleOrDefault(l => l.Code == code);

            if (layer != null)
            {
                return layer.Weight;
            }

            return null;
        }

        /// <summary>
        /// Both the cached Layers and MicroPlot.Layers are changed together so the filtered view
        /// and the entity never disagree. A non-null weight makes sure a layer with the code exists
        /// and sets its Weight. A null weight removes that layer from both collections.
        /// </summary>
        private void SetWeight(string code, float? weight)
        {
            if (weight.HasValue)
            {
                if (Layers.All(layer => layer.Code != code))
                {
                    // A layer removed earlier is taken back from the Deleted list so its identity
                    // is kept. A new layer tied to MicroPlot.Id is built only when none was
                    // deleted.
                    RangeMicroPlotLayer deletedLayer = Layers.Deleted.Cast<RangeMicroPlotLayer>()
                        .SingleOrDefault(plotLayer => plotLayer.Code == code);

                    if (deletedLayer == null)
                    {
                        deletedLayer = new RangeMicroPlotLayer
                        {
                            Code = code,
                            RangeMicroPlotId = MicroPlot.Id
                        };
                    }

                    Layers.Add(deletedLayer);

                    MicroPlot.Layers.Add(deletedLayer);
                }

                // This runs whether or not the layer was just added, so an existing layer only has
                // its weight overwritten.
                Layers.Single(layer => layer.Code == code).Weight = weight.Value;
            }
            else
            {
                RangeMicroPlotLayer layer = Layers.SingleOrDefault(t => t.Code == code);

                if (layer != null)
                {
                    Layers.Remove(layer);
                    MicroPlot.Layers.Remove(layer);
                }
            }
        }
    }
}
