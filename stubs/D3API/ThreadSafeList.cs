// Stand-in for the maker's D3API library: D3API.Common.Generic.ThreadSafeList<T>, a list that
// takes a lock on every call, so that one thread may change it while another reads it.
// Only the members that the parts call.
using System;
using System.Collections.Generic;

namespace D3API.Common.Generic
{
    public class ThreadSafeList<T>
    {
        private readonly List<T> Items = new List<T>();

        /// <summary>
        /// A copy of the items, to read or enumerate while the list changes.
        /// </summary>
        public List<T> Collections()
        {
            lock (Items)
                return new List<T>(Items);
        }

        public bool Exists(Predicate<T> match)
        {
            lock (Items)
                return Items.Exists(match);
        }

        public void Add(T item)
        {
            lock (Items)
                Items.Add(item);
        }

        public int RemoveAll(Predicate<T> match)
        {
            lock (Items)
                return Items.RemoveAll(match);
        }

        /// <summary>
        /// Replaces all the items at once.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            lock (Items)
            {
                Items.Clear();
                Items.AddRange(items);
            }
        }
    }
}
