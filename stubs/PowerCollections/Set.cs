// Stand-in for Wintellect PowerCollections' Set<T>: the members that storm.controls calls,
// written from its callers on top of HashSet<T>.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	/// <summary>
	/// An unordered collection of distinct items.
	/// </summary>
	public class Set<T> : HashSet<T>
	{
		public Set()
		{
		}

		public Set(IEnumerable<T> collection)
			: base(collection)
		{
		}

		public void AddMany(IEnumerable<T> collection)
		{
			UnionWith(collection);
		}
	}
}
