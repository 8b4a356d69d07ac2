/*
 * Clones self-tracking domain objects by mapping each one to its paired Entity type and back again
 * through an injected mapper. The list version creates a new collection through the same mapper
 * and clones items into it one by one.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Clone
{
    public class SydafenClone : ISydafenClone
    {
        /// <summary>
        /// Pairs each cloneable domain type with its Entity counterpart. Only these two types can
        /// be cloned, and any other T makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Type, Type> MapLink = new Dictionary<Type, Type>
        {
            {
                typeof(SiteNavigation),
                typeof(Entity.SiteNavigation)
            },
            {
                typeof(PolygonBoundary),
                typeof(Entity.PolygonBoundary)
            }
        };

        private readonly IMapper _mapper;

        /// <summary>
        /// Resolves the mapper from the injector at construction, so IMapper must be registered
        /// before an instance is created.
        /// </summary>
        public SydafenClone()
        {
            _mapper = Injector.Resolve<IMapper>();
        }

        /// <summary>
        /// Maps source to its entity type, then maps that result back to T, so the returned value
        /// is whatever the mapper builds from the intermediate entity.
        /// </summary>
        public T Clone<T>(T source) where T : IIdSelfTracking
        {
            var convertedToEntity = _mapper.Map(typeof(T), MapLink[typeof(T)], source);
            return (T) _mapper.Map(MapLink[typeof(T)], typeof(T), convertedToEntity);
        }

        /// <summary>
        /// Creates an empty collection through the mapper, then clones each source item in order
        /// and adds it, so every item type must be a key in MapLink.
        /// </summary>
        public IIdSelfTrackingCollection<T> CloneList<T>(IIdSelfTrackingCollection<T> source)
            where T : IIdSelfTracking
        {
            IIdSelfTrackingCollection<T> list = _mapper.Create(typeof(IIdSelfTrackingCollection<T>)) as IIdSelfTrackingCollection<T>;
            source.ForEach(src => list.Add(Clone(src)));
            return list;
        }
    }
}
