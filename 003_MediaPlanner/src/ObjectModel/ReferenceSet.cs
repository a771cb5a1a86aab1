using System;
using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// References to objects, each with the data of the place where it is referenced: for spots,
	/// their positions in a block.
	/// </summary>
	public class ReferenceSet<T>
	{
		/// <summary>
		/// One reference: the referenced object, the position's Id, the plan version it belongs to
		/// and the position's attributes.
		/// </summary>
		public class ReferenceItem
		{
			public ReferenceItem(T value, int version, PositionAttribute publicParams, int id)
			{
				Value = value;
				Version = version;
				PublicParams = publicParams;
				Id = id;
			}

			public T Value { get; set; }
			public int Id { get; set; }
			public int Version { get; set; }
			public PositionAttribute PublicParams { get; set; }
		}

		private readonly List<ReferenceItem> items = new List<ReferenceItem>();

		public IList<ReferenceItem> Items { get { return items; } }

		public int Count { get { return items.Count; } }

		public ReferenceItem this[int index] { get { return items[index]; } }

		public void Add(ReferenceItem item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public ReferenceItem FindReference(Predicate<ReferenceItem> match)
		{
			return items.Find(match);
		}
	}
}
