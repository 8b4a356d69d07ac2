using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking {
    /// <summary>
    /// Defines the members a self tracking object should implement to uniquely identify
    /// an instance of the object.
    /// </summary>
    public interface IIdSelfTracking : ISelfTracking, INotifyPropertyChanged, IInstanceIds {
        /// <summary>
        /// Actual instance ID.
        /// </summary>
        Guid Id { get; set; }
    }

    /// <summary>
    /// Describes an <see cref="IIdSelfTracking"/> collection.
    /// </summary>
    /// <typeparam name="T">Type of the item.</typeparam>
    public interface IIdSelfTrackingCollection<T> : ISelfTrackingCollection<T>, INotifyPropertyChanged
        where T : IIdSelfTracking {
        /// <summary>
        /// Instance ids in the collection.
        /// </summary>
        /// <value>The instance ids.</value>
        System.Collections.Generic.IEnumerable<Guid> InstanceIds { get; }
    }

    /// <summary>
    /// Interface for providng the instance ids of the object.
    /// </summary>
    /// <value>The instance ids.</value>
    public interface IInstanceIds {
        /// <summary>
        /// Instance ids in the collection.
        /// </summary>
        /// <value>The instance ids.</value>
        System.Collections.Generic.IEnumerable<Guid> InstanceIds { get; }

        /// <summary>
        /// Determines whether the specified instance id contains the instance.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <returns>
        /// 	<c>true</c> if the specified instance id contains the instance; otherwise, <c>false</c>.
        /// </returns>
        bool Contains(Guid instanceId);
    }
}
