using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// A client for events in the games services system. Contains methods for
    /// getting information about events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all the events associated with this game.
        /// 
        /// Callback will return status and a list of events.
        /// </summary>
        /// <param name="source">The source of the data.</param>
        /// <param name="callback">The callback to invoke on load completion.</param>
        void FetchAllEvents(DataSource source,
                            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event for the given event id.
        /// 
        /// Callback will return status and an event.
        /// </summary>
        /// <param name="source">The source of the data.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="callback">The callback to invoke on load completion..</param>
        void FetchEvent(DataSource source, string eventId,
                        Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event by the specified number of steps. The
        /// incremented value will be cached on the local device and synchronized
        /// with the server when connectivity allows it.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="stepsToIncrement">
        /// The number of steps to increment the event by. This must be a positive,
        /// non-zero integer.
        /// </param>
        void IncrementEvent(string eventId, uint stepsToIncrement);

    }
}
