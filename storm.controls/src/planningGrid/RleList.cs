using System;
using System.Collections.Generic;
using System.Linq;
using Wintellect.PowerCollections;

namespace storm.controls.planningGrid {
	/// <summary>
	/// A Run-length encoded list mostly used for efficient memory storage.
	/// This is not intended to be an efficient replacement for List<T>,
	/// nor provide the same feature.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	internal class RleList<T> : IList<T> {
		
		/// <summary>
		/// A list of entries, with the last one being a sentinel (in order to retrieve count more easily).
		/// </summary>
		private readonly List<Entry> entries = new List<Entry>();
		
		#region Entry
		
		/// <summary>
		/// A run starts at FromIndex and lasts until the next entry's FromIndex. The last entry is
		/// a sentinel whose FromIndex equals Count.
		/// </summary>
		private class Entry {
			
			public readonly T Item;
			public readonly int FromIndex;
			
			public Entry(T item, int fromIndex) {
				Item = item;
				FromIndex = fromIndex;
			}
			
			public Entry(int fromIndex) {
				Item = default(T);
				FromIndex = fromIndex;
			}
		}
		
		#endregion
		
		/// <summary>
		/// An empty list holds only the sentinel at 0.
		/// </summary>
		public RleList() {
			entries.Add(new Entry(0));
		}
		
		/// <summary>
		/// Returns the index of the Entry that "contain" index at its beginning.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private int SearchEntry(int index) {
			if (index < 0) return -1;
			if (index == this.Count) return entries.Count - 1;
			int lo = 0, hi = entries.Count - 1, lastIndex = entries.Count;
			while (lo <= hi) {
				int i = (lo + hi) / 2;
				if (index < entries[i].FromIndex)
					hi = i - 1;
				else if (i < lastIndex - 1 && index >= entries[i + 1].FromIndex)
					lo = i + 1;
				else
					return i;
			}
			return -2;
		}
		
		/// <summary>
		/// Replaces entries index up to index + count - 1 by items in newItems.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <param name="newItems"></param>
		private void ReplaceEntries(int index, int count, ICollection<Entry> newItems) {
			// adjust list
			if (newItems.Count > count) {
				// grow
				entries.InsertRange(index + count, Algorithms.NCopiesOf(newItems.Count - count, new Entry(default(T), 0)));
			} else if (newItems.Count < count) {
				// shrink
				entries.RemoveRange(index + newItems.Count, count - newItems.Count);
			}
			// replace
			Algorithms.Copy(newItems, entries, index);
		}
		
		/// <summary>
		/// One run plus the sentinel, or the sentinel alone, means every element is the same.
		/// </summary>
		public bool IsPlain() {
			return entries.Count < 3;
		}
		
		private bool BlockContains(int block, T item) {
			// -1, -2 and the sentinel hold no element.
			if (block < 0 || block >= entries.Count - 1) return false; // In a sentinel ?
			if (ReferenceEquals(item, entries[block].Item)) return true;
			if (item == null || entries[block].Item == null) return false;
			return entries[block].Item.Equals(item);
		}
		
		/// <summary>
		/// This returns the whole run containing index. With runs starting at 0 and 4 and a
		/// sentinel at 10, index 5 gives the range starting at 4 with count 6.
		/// </summary>
		public ListRange GetPlainRange(int index) {
			int entryIndex = SearchEntry(index);
			return new ListRange(entries[entryIndex].FromIndex, entries[entryIndex + 1].FromIndex - entries[entryIndex].FromIndex);
		}
		
		public void Convert(ListRange range, Converter<T, T> converter) {
			while (range.Count > 0) {
				ListRange currentRange = GetPlainRange(range.Index);
				// We want now to replace value in range "range"
				int to = currentRange.Last <= range.Last ? currentRange.Last : range.Last;
				ListRange currentSlice = new ListRange(range.Index, to - range.Index);
				// Fill splits the run where the slice covers part of it, and joins equal neighbours.
				Fill(converter(this[currentSlice.Index]), currentSlice);
				range = new ListRange(currentSlice.Last, range.Last - currentSlice.Last);
			}
		}
		
		public void Convert(Converter<T, T> converter) {
			Convert(All, converter);
		}
		
		public IEnumerable<T> GetDifferentValues() {
			Set<T> set = new Set<T>();
			for (int i = 0; i < this.entries.Count - 1; i++) {
				set.Add(entries[i].Item);
			}
			return set;
		}
		
		public void Fill(T item, ListRange range) {
			Fill(item, range.Index, range.Count);
		}
		
		/// <summary>
		/// Fill merges with equal neighbours so no two adjacent runs share a value. For example,
		/// with A over 0..3 and B over 4..9, filling A over 4..5 widens the first run and gives A
		/// over 0..5 and B over 6..9, still two entries.
		/// </summary>
		public void Fill(T item, int from, int count) {
			int end = from + count;
			// This throws unless the range lies within 0..Count.
			if (from < 0 || end > this.Count)
				throw new ArgumentException("Invalid range specified");
			
			// The run holding from - 1 and the run holding end are checked for the same item, so
			// that the fill can absorb them.
			int opening = SearchEntry(from - 1);
			int closing = SearchEntry(end);
			
			if (BlockContains(opening, item))
				from = entries[opening].FromIndex;
			else
				opening = SearchEntry(from);
			
			if (BlockContains(closing, item))
				end = entries[closing + 1].FromIndex;
			else
				closing = SearchEntry(end - 1);
			
			if (opening <= closing) {
				// Now replacing includes some existing entry
				List<Entry> newEntries = new List<Entry>();
				// The head of the first touched run is kept only if the fill starts after its
				// beginning.
				if (from > entries[opening].FromIndex)
					newEntries.Add(entries[opening]);
				newEntries.Add(new Entry(item, from));
				// The tail of the last touched run starts again at end with its old item.
				if (end < entries[closing + 1].FromIndex)
					newEntries.Add(new Entry(entries[closing].Item, end));
				
				ReplaceEntries(opening, closing - opening + 1, newEntries);
			}
		}
		
		public bool IsPlain(ListRange range) {
			return IsPlain(range.Index, range.Count);
		}
		
		public bool IsPlain(int from, int count) {
			int end = from + count - 1;
			int fromIndex = SearchEntry(from);
			int toIndex = SearchEntry(end);
			return fromIndex == toIndex;
		}
		
		public ListRange All { get { return new ListRange(0, Count); } }
		
		/// <summary>
		/// A count of 0 is a no-op, a negative count throws, and index may equal Count to append.
		/// </summary>
		public void Insert(int index, T item, int count) {
			if (count == 0) return; // Nothing to do !
			if (count < 1) throw new ArgumentException("Must be equal or greater than 0.", "count");
			if (index < 0 || index > this.Count) throw new ArgumentException("Must be inside valid range.", "index");
			
			// The run holding index - 1 is stretched by count, along with the sentinel, and Fill
			// then overwrites the gap. For example, with A over 0..3, Insert(2, B, 3) gives A over
			// 0..1, B over 2..4 and A over 5..6.
			int entryIndex = SearchEntry(index - 1);
			// we add count to all indices after
			for (int i = entryIndex + 1; i < entries.Count; ++i) {
				Entry entry = entries[i];
				entries[i] = new Entry(entry.Item, entry.FromIndex + count);
			}
			// add the new item
			if (entryIndex == -1)
				// inserting at the beginning !
				this.entries.Insert(0, new Entry(default(T), 0));
			this.Fill(item, index, count);
		}
		
		public void RemoveAt(int index, int count) {
			if (count < 1) throw new ArgumentException("Must be greater than 0", "count");
			int to = index + count - 1;
			if (index < 0 || to >= this.Count) throw new ArgumentException("Invalid range specified.");
			
			// Check that we are touching at least two entries
			int fromEntry = SearchEntry(index);
			int toEntry = SearchEntry(to + 1);
			int toDelete = toEntry - fromEntry - 1;
			if (toDelete > 0)
				entries.RemoveRange(fromEntry + 1, toDelete);
			// Update postfix; the run that held to + 1 now starts at index.
			for (int i=fromEntry + 1; i < entries.Count; ++i) {
				Entry entry = entries[i];
				entries[i] = new Entry(entry.Item, Math.Max(entry.FromIndex - count, index));
			}
			// A run left empty goes, and equal runs that now meet join.
			if (toEntry > fromEntry) {
				int junction = fromEntry + 1;
				if (entries[fromEntry].FromIndex == index)
					entries.RemoveAt(--junction);
				if (junction > 0 && junction < entries.Count - 1 && BlockContains(junction - 1, entries[junction].Item))
					entries.RemoveAt(junction);
			}
		}
		
		#region IList<T> Members
		
		public T this[int index] {
			get {
				// This throws outside 0..Count-1. Each read is a binary search over the runs.
				if (index < 0 || index >= this.Count) throw new ArgumentException("index");
				int entryIndex = SearchEntry(index);
				return entries[entryIndex].Item;
			}
			// Setting one element goes through Fill, so it may split a run or merge neighbouring
			// ones.
			set { this.Fill(value, index, 1); }
		}
		
		#endregion
		
		#region ICollection<T> Members
		
		/// <summary>
		/// Clearing restores the sentinel-only state that every other member relies on.
		/// </summary>
		public void Clear() {
			entries.Clear();
			entries.Add(new Entry(0));
		}
		
		/// <summary>
		/// This returns the first index of the first run whose item equals the given one.
		/// </summary>
		public int IndexOf(T item) {
			for (int i = 0; i < entries.Count - 1; i++) {
				if (BlockContains(i, item)) {
					return entries[i].FromIndex;
				}
			}
			return -1;
		}
		
		public void Insert(int index, T item) { Insert(index, item, 1); }
		
		public void RemoveAt(int index) { RemoveAt(index, 1); }
		
		public void Add(T item) { Insert(Count, item); }
		
		public bool Contains(T item) {
			return IndexOf(item) != -1;
		}
		
		public void CopyTo(T[] array, int arrayIndex) {
			// The length check exists only in debug builds.
			System.Diagnostics.Debug.Assert(array.Length - arrayIndex >= Count);
			for (int i = 0; i < Count; ++i) {
				array[i + arrayIndex] = this[i];
			}
		}
		
		public int Count {
			get {
				return entries[entries.Count - 1].FromIndex;
			}
		}
		
		public bool IsReadOnly { get { return false; } }
		
		/// <summary>
		/// Only the first matching element is removed, not its whole run.
		/// </summary>
		public bool Remove(T item) {
			int index = IndexOf(item);
			if (index == -1)
				return false;
			RemoveAt(index);
			return true;
		}
		
		#endregion
		
		#region IEnumerable<T> Members
		
		/// <summary>
		/// Runs are expanded one element at a time. The sentinel yields nothing.
		/// </summary>
		public IEnumerator<T> GetEnumerator() {
			for (int i = 0; i < entries.Count - 1; i++) {
				Entry entry = entries[i];
				int next = entries[i + 1].FromIndex;
				for (int index = entry.FromIndex; index < next; ++index)
					yield return entry.Item;
			}
		}
		
		#endregion
		
		#region IEnumerable Members
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		
		#endregion
		
		/// <summary>
		/// Returns the indices of the elements of this list equal to the specified item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public IEnumerable<int> IndicesOf(T item) {
			return IndicesOf(item, 0, this.Count);
		}
		
		public IEnumerable<int> IndicesOf(T item, int index, int count) {
			foreach (ListRange range in RangesOf(item, index, count))
				for (int i = range.Index; i < range.Last; ++i)
					yield return i;
		}
		
		/// <summary>
		/// Returns plaques of indices, representing ranges of successive equal elements.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public IEnumerable<ListRange> RangesOf(T item) {
			return RangesOf(item, 0, Count);
		}
		
		public IEnumerable<ListRange> RangesOf(T item, int index, int count) {
			for (int i=0; i < this.entries.Count - 1; i++) {
				// Each run is cut to index .. index + count - 1.
				int from = Math.Max(entries[i].FromIndex, index);
				int to = Math.Min(entries[i + 1].FromIndex, index + count);
				if (from < to && BlockContains(i, item))
					yield return new ListRange(from, to - from);
			}
		}
		
		/// <summary>
		/// Returns a set telling if the list contains this element.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public RleList<bool> SetOf(T item) {
			RleList<bool> set = new RleList<bool>();
			set.Insert(0, false, Count);
			foreach (ListRange listRange in RangesOf(item)) {
				set.Fill(true, listRange);
			}
			return set;
		}
		
		/// <summary>
		/// Returns each entry in this list.
		/// </summary>
		public IEnumerable<ListRange> AllRanges {
			get {
				for (int i=0; i < entries.Count - 1; ++i) {
					Entry entry = entries[i];
					yield return new ListRange(entry.FromIndex, entries[i + 1].FromIndex - entry.FromIndex);
				}
			}
		}
		
		/// <summary>
		/// This compares the run layout entry by entry, including the sentinel, not just the
		/// expanded values.
		/// </summary>
		public override bool Equals(object obj) {
			if (this == obj) return true;
			if (!(obj is RleList<T>)) return false;
			RleList<T> other = (RleList<T>)obj;
			if (other.entries.Count != this.entries.Count) return false;
			for (int i = 0; i < this.entries.Count; ++i) {
				if (other.entries[i].FromIndex != this.entries[i].FromIndex)
					return false;
				if (!EqualityComparer<T>.Default.Equals(other.entries[i].Item, entries[i].Item))
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// The sentinel is excluded from the hash.
		/// </summary>
		public override int GetHashCode() {
			int hashCode = 0;
			foreach (int index in new ListRange(0, this.entries.Count - 1))
				hashCode ^= this.entries[index].FromIndex ^ EqualityComparer<T>.Default.GetHashCode(this.entries[index].Item);
			return hashCode;
		}
	}
}
