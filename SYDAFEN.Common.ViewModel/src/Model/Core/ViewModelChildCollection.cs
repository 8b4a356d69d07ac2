/*
 * Keeps a tracked list of child view models and mirrors removals onto the matching child
 * collection of a parent domain object. The constructor loads the initial children with tracking
 * off, then gets the parent's child collection from an injected proxy provider, keyed by parent
 * type and a property name. It then subscribes to its own CollectionChanged event. While tracked,
 * removing items here removes the same index range from the parent's collection. Adds, moves and
 * replacements are not forwarded.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
// ReSharper disable StaticMemberInGenericType

namespace SYDAFEN.Common.ViewModel.Model.Core
{
    public class
        ViewModelChildCollection<TParent, TParentChild, TParentChildCollection, TChildVm> :
            IdSelfTrackingCollection<TChildVm>
        where TParent : IdSelfTracking
        where TParentChild : IdSelfTracking
        where TParentChildCollection : IIdSelfTrackingCollection<TParentChild>
        where TChildVm : IdSelfTracking
    {
        /// <summary>
        /// Set only by the three-argument constructor. After the parameterless constructor it stays
        /// default and no handler is attached, so nothing is mirrored.
        /// </summary>
        private readonly TParentChildCollection _parentChildCollection;

        public ViewModelChildCollection()
        {
        }

        public ViewModelChildCollection(TParent parent, IEnumerable<TChildVm> vmChildren, string childCollectionProperty)
        {
            TrackingOff();
            AddRange(vmChildren);

            var getProxyProvider = Injector.Resolve<IGetProxyProvider>();
            _parentChildCollection =
                (TParentChildCollection) getProxyProvider[typeof(TParent)](parent, childCollectionProperty);
            // The handler is attached after AddRange, so loading the initial children forwards
            // nothing to the parent.
            CollectionChanged += OnCollectionChanged;
            TrackingOn();
        }


        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Tracked)
            {
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var parentChildCollection = _parentChildCollection;
                    // This assumes both collections are index-aligned. For example, removing one
                    // view model at OldStartingIndex 2 removes exactly one parent child at index
                    // 2.
                    parentChildCollection.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                }
            }
        }
    }
}
