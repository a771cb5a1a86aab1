/*
 * Read-only list snapshot. The constructor copies the source sequence into a private array, and
 * ToArray returns a fresh copy, so later changes to the source or to a returned array never reach
 * the stored items. Enumeration walks the private array directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace storm.controls
{
	[Serializable]
	public sealed class ImmutableList<T> : IEnumerable<T>
	{
		private T[] data;

		public ImmutableList(IEnumerable<T> data)
		{
			// A null source throws from the List constructor.
			this.data = new List<T>(data).ToArray();
		}

		public T[] ToArray()
		{
			var copy = new T[data.Length];
			this.data.CopyTo(copy, 0);
			return copy;
		}

		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			return ((IEnumerable<T>)this.data).GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
