/*
 * Routes events between named endpoints, each served by its own background thread that drains a
 * blocking queue. Connect registers an endpoint under its name and disconnects any earlier
 * connection with that name. FireEvent picks targets under the registry lock, then posts to their
 * queues outside it, so a handler never runs on the sender's thread. A handler's reply is fired
 * again from the dispatch thread; the registry is shared by all connections and guarded by locking
 * the dictionary itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Solrovan.Sys;

namespace Solrovan.Events
{
    /// <summary>
    /// The event bus. Each connected endpoint gets its own named thread that takes its events one
    /// at a time. An event goes to the endpoint named by its Receiver, and to every endpoint with a
    /// subscription that matches it; an endpoint gets it once.
    /// </summary>
    public static class EventManager
    {
        /// <summary>
        /// The value that a four-argument subscription compares with its source.
        /// </summary>
        public const string SourceValue = "SOURCE";

        /// <summary>
        /// Keyed by endpoint name; every read and write locks this dictionary.
        /// </summary>
        private static readonly Dictionary<string, Connection> Connections = new Dictionary<string, Connection>();

        public static IEventServerConnection Connect(IEventEndPoint endPoint, string threadName)
        {
            Connection connection = new Connection(endPoint, threadName);
            Connection old;
            lock (Connections)
            {
                // The old connection is disconnected after the lock is released; its Disconnect
                // checks identity, so it leaves the new entry in place.
                Connections.TryGetValue(endPoint.EventEndPointName, out old);
                Connections[endPoint.EventEndPointName] = connection;
            }
            old?.Disconnect();
            return connection;
        }

        public static IEvent CreateDigiEvent()
        {
            return new DigiEvent();
        }

        /// <summary>
        /// Works for senders that are not connected too.
        /// </summary>
        public static void FireEvent(IEvent evt)
        {
            List<Connection> targets = new List<Connection>();
            // Targets are collected first so Post runs without the registry lock; each connection
            // is tested once, so one matched both by name and by subscription still gets the event
            // once.
            lock (Connections)
                foreach (Connection connection in Connections.Values)
                    if (connection.Name == evt.Receiver || connection.IsSubscribed(evt))
                        targets.Add(connection);
            foreach (Connection connection in targets)
                connection.Post(evt);
        }

        private class Subscription
        {
            public string Type, Receiver, Sender, Source;

            public bool Matches(IEvent evt)
            {
                // A null field matches anything. Source is compared as text, so a subscription
                // with source "7" matches an event whose SOURCE value is the number 7.
                return (Type == null || Type == evt.Type)
                    && (Receiver == null || Receiver == evt.Receiver)
                    && (Sender == null || Sender == evt.Sender)
                    && (Source == null || Source == Convert.ToString(evt.GetValue(SourceValue)));
            }
        }

        private class Connection : IEventServerConnection
        {
            private readonly IEventEndPoint EndPoint;
            private readonly BlockingCollection<IEvent> Queue = new BlockingCollection<IEvent>();
            private readonly List<Subscription> Subscriptions = new List<Subscription>();
            private readonly Thread Thread;

            public Connection(IEventEndPoint endPoint, string threadName)
            {
                EndPoint = endPoint;
                Name = endPoint.EventEndPointName;
                Thread = new Thread(Dispatch) { Name = threadName, IsBackground = true };
                Thread.Start();
            }

            public string Name { get; }

            /// <summary>
            /// Stays true until the queue stops accepting new events.
            /// </summary>
            public bool Connected => !Queue.IsAddingCompleted;

            public void Disconnect()
            {
                lock (Connections)
                    if (Connections.TryGetValue(Name, out Connection current) && current == this)
                        Connections.Remove(Name);
                // Completing the queue ends Dispatch once the events already queued are drained.
                Queue.CompleteAdding();
            }

            public void Subscribe(string type, string receiver, string sender)
            {
                Subscribe(type, receiver, sender, null);
            }

            public void Subscribe(string type, string receiver, string sender, string source)
            {
                lock (Subscriptions)
                    Subscriptions.Add(new Subscription { Type = type, Receiver = receiver, Sender = sender, Source = source });
            }

            public bool IsSubscribed(IEvent evt)
            {
                lock (Subscriptions)
                    return Subscriptions.Exists(s => s.Matches(evt));
            }

            public void Post(IEvent evt)
            {
                // A completed queue throws InvalidOperationException on Add; dropping it lets
                // FireEvent go on for a closed endpoint.
                try { Queue.Add(evt); }
                catch (InvalidOperationException) { }
            }

            private void Dispatch()
            {
                foreach (IEvent evt in Queue.GetConsumingEnumerable())
                {
                    try
                    {
                        if (!EndPoint.OnAcceptEvent(evt))
                            continue;
                        IEvent reply = EndPoint.OnEvent(evt);
                        if (reply != null)
                            FireEvent(reply);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the endpoint are logged and the loop continues, so one
                        // bad event does not stop the thread.
                        DebugLog.DoDbgLog("MAIN", Name, ex.ToString(), EVT_LOG_TYPE.ERROR);
                    }
                }
            }
        }
    }
}
