/*
 * Keeps a list of child view models tied to the matching child collection inside a parent domain
 * object. Removing rows from the list removes the same positions from the parent's collection.
 */
using System.Collections;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.Utility.Containers;

namespace SYDAFEN.Common.ViewModel.Model.Core
{
    public class ViewModelChildCollection<TParent, TParentChild, TParentChildCollection, TChildVm> : IdSelfTrackingCollection<TChildVm>
        where TParent : IdSelfTracking
        where TParentChild : IdSelfTracking
        where TParentChildCollection : IIdSelfTrackingCollection<TParentChild>
        where TChildVm : IdSelfTracking
    {
        private readonly TParentChildCollection _parentChildCollection;

        public ViewModelChildCollection() {}

        /// <summary>
        /// Children are added and the handler attached while tracking is off. The parent's
        /// collection comes from the IGetProxyProvider getter for TParent, called with the parent
        /// and the property name.
        /// </summary>
        public ViewModelChildCollection(TParent parent, IEnumerable<TChildVm> vmChildren, string childCollectionProperty)
        {
            TrackingOff();
            AddRange(vmChildren);
            var getter = Injector.Resolve<IGetProxyProvider>();
            _parentChildCollection = (TParentChildCollection) getter[typeof (TParent)](parent, childCollectionProperty);
            CollectionChanged += OnCollectionChanged;
            TrackingOn();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removal is mirrored by index, so both collections must keep the same order: removing
            // 1 item at index 2 here removes index 2 from the parent.
            if (Tracked && e.Action == NotifyCollectionChangedAction.Remove) {_parentChildCollection.RemoveRange(e.OldStartingIndex, e.OldItems.Count);}
        }
    }
}
