/*
 * Wraps a run-length-encoded list and shifts every index by firstIndex, so callers address
 * elements from firstIndex to LastIndex while the list stores them from zero. Each method
 * subtracts firstIndex before calling the list and adds it back to ranges coming out. Splitting
 * and merging of runs is left to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Wintellect.PowerCollections;

namespace storm.controls.planningGrid {
	
	/// <summary>
	/// An Run-Length-Encoded linear array of elements.
	/// Useful to implement very sparse matrices, as one dimension of such a matrix
	/// needs to support quick insertion/deletion of columns/rows.
	/// </summary>
	internal class RleArray<T> : IEnumerable<T> {
		
		private readonly int firstIndex;
		private readonly RleList<T> list = new RleList<T>();
		
		/// <summary>
		/// Adopts the given list itself rather than a copy, replacing the empty one from the field
		/// initializer. SetOf uses this to keep the same offset.
		/// </summary>
		protected RleArray(int firstIndex, RleList<T> list) {
			this.list = list;
			this.firstIndex = firstIndex;
		}
		
		public RleArray(int firstIndex, int lastIndex) {
			this.firstIndex = firstIndex;
			// Both bounds are inclusive: a firstIndex of 5 and a lastIndex of 9 give five
			// elements, all default(T).
			this.list.Insert(0, default(T), lastIndex - firstIndex + 1);
		}
		
		public RleArray(ListRange range) {
			this.firstIndex = range.Index;
			this.list.Insert(0, default(T), range.Count);
		}
		
		public int Count {
			get { return list.Count; }
		}
		
		public int FirstIndex {
			get { return firstIndex; }
		}
		
		public int LastIndex {
			get { return firstIndex + list.Count - 1; }
		}
		
		public ListRange All {
			get { return new ListRange(this.FirstIndex, this.Count); }
		}
		
		/// <summary>
		/// With a firstIndex of 5, index 7 reads list element 2.
		/// </summary>
		public T this[int index] {
			get { return list[index - firstIndex]; }
			set { list[index - firstIndex] = value; }
		}
		
		public void Fill(T value) {
			Fill(value, All);
		}
		
		public void Fill(T value, ListRange range) {
			list.Fill(value, range.Index - firstIndex, range.Count);
		}
		
		public void Fill(T value, int from, int count) {
			Fill(value, new ListRange(from, count));
		}
		
		public void Convert(ListRange range, Converter<T, T> converter) {
			list.Convert(new ListRange(range.Index - firstIndex, range.Count), converter);
		}
		
		public void Convert(Converter<T, T> converter) {
			Convert(All, converter);
		}
		
		public IEnumerable<T> GetDifferentValues() {
			return list.GetDifferentValues();
		}
		
		public IEnumerable<ListRange> RangesOf(T value) {
			foreach (ListRange range in list.RangesOf(value)) {
				// Ranges from the list are zero-based, so firstIndex is added back.
				yield return new ListRange(range.Index + firstIndex, range.Count);
			}
		}
		
		public RleArray<bool> SetOf(T value) {
			return new RleArray<bool>(firstIndex, list.SetOf(value));
		}
		
		/// <summary>
		/// Expands each matching run into its single indices, already offset.
		/// </summary>
		public IEnumerable<int> IndicesOf(T value) {
			foreach (ListRange segment in RangesOf(value)) {
				foreach (int index in segment) {
					yield return index;
				}
			}
		}
		
		public bool IsPlain() {
			return IsPlain(All);
		}
		
		/// <summary>
		/// True when the first and last index of the range fall in the same run, so all its
		/// elements hold one value.
		/// </summary>
		public bool IsPlain(ListRange range) {
			return list.IsPlain(range.Index - firstIndex, range.Count);
		}
		
		public bool IsPlain(int from, int count) {
			return IsPlain(new ListRange(from, count));
		}
		
		public IEnumerable<ListRange> AllRanges {
			get {
				foreach (ListRange segment in list.AllRanges) {
					yield return new ListRange(segment.Index + firstIndex, segment.Count);
				}
			}
		}
		
		public override bool Equals(object obj) {
			if (this == obj) return true;
			RleArray<T> other = obj as RleArray<T>;
			if (other == null) return false;
			// Equal only with the same offset and the same runs; identical content at a different
			// offset compares unequal.
			return this.firstIndex == other.firstIndex && this.list.Equals(other.list);
		}
		
		public override int GetHashCode() {
			return list.GetHashCode() ^ firstIndex;
		}
		
		#region IEnumerable<T> Members
		
		public IEnumerator<T> GetEnumerator() {
			return list.GetEnumerator();
		}
		
		#endregion
		
		#region IEnumerable Members
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		
		#endregion
	}
}
