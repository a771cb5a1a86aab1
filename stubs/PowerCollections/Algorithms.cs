// Stand-in for Wintellect PowerCollections' Algorithms: the members that storm.controls calls,
// written from its callers.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	public static class Algorithms
	{
		/// <summary>
		/// A list of n copies of item.
		/// </summary>
		public static IList<T> NCopiesOf<T>(int n, T item)
		{
			List<T> list = new List<T>(n);
			for (int i = 0; i < n; i++)
				list.Add(item);
			return list;
		}

		/// <summary>
		/// Writes the items of source over dest from destIndex on; items past dest's end are added.
		/// </summary>
		public static void Copy<T>(IEnumerable<T> source, IList<T> dest, int destIndex)
		{
			foreach (T item in source)
			{
				if (destIndex < dest.Count)
					dest[destIndex] = item;
				else
					dest.Add(item);
				destIndex++;
			}
		}
	}
}
