using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// References to objects, each with the data of the place where it is referenced: for spots,
	/// their positions in a block.
	/// </summary>
	public partial class ReferenceSet<T>
	{
		/// <summary>
		/// One reference: the referenced object, its number in the set, the Id of the row that
		/// holds it (a position, an item of a spot), the plan version it belongs to and the
		/// position's attributes.
		/// </summary>
		public partial class ReferenceItem
		{
			public ReferenceItem(T value, int? version, PositionAttribute publicParams, int number)
			{
				Value = value;
				Version = version ?? 0;
				PublicParams = publicParams;
				Number = number;
				Id = -1;
			}

			public T Value { get; set; }
			public int Id { get; set; }
			public int Number { get; set; }
			public int Version { get; set; }
			public PositionAttribute PublicParams { get; set; }
		}

		private readonly List<ReferenceItem> items = new List<ReferenceItem>();

		/// <summary>The references, in their order.</summary>
		public IList<ReferenceItem> References { get { return items; } }

		/// <summary>The referenced objects, in their order.</summary>
		public IEnumerable<T> Items { get { return items.Select(item => item.Value); } }

		public int Count { get { return items.Count; } }

		public ReferenceItem this[int index] { get { return items[index]; } }

		public void Add(ReferenceItem item)
		{
			items.Add(item);
		}

		/// <summary>
		/// Adds a reference to the value under the next number.
		/// </summary>
		public void Add(int? version, PositionAttribute publicParams, T value)
		{
			items.Add(new ReferenceItem(value, version, publicParams, GetNewNumber()));
		}

		/// <summary>
		/// A number that no reference of the set has.
		/// </summary>
		public int GetNewNumber()
		{
			int number = 0;
			foreach (ReferenceItem item in items)
				number = Math.Max(number, item.Number);
			return number + 1;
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
