using System.Collections.Generic;

namespace storm.controls.planningGrid {
	/// <summary>
	/// A range of list indices: Count indices from Index on. Last is the first index after it.
	/// Enumerating gives the indices.
	/// </summary>
	public struct ListRange : IEnumerable<int> {
		
		public readonly int Index;
		public readonly int Count;
		
		public ListRange(int index, int count) {
			Index = index;
			Count = count;
		}
		
		public int Last {
			get { return Index + Count; }
		}
		
		public static bool operator ==(ListRange a, ListRange b) {
			return a.Index == b.Index && a.Count == b.Count;
		}
		
		public static bool operator !=(ListRange a, ListRange b) {
			return !(a == b);
		}
		
		public override bool Equals(object obj) {
			return obj is ListRange && (ListRange)obj == this;
		}
		
		public override int GetHashCode() {
			return Index ^ Count << 16 ^ Count >> 16;
		}
		
		#region IEnumerable<int> Members
		
		public IEnumerator<int> GetEnumerator() {
			for (int i = Index; i < Last; ++i)
				yield return i;
		}
		
		#endregion
		
		#region IEnumerable Members
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		
		#endregion
	}
}
