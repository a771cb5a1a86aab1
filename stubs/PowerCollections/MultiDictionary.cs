// Stand-in for Wintellect PowerCollections' MultiDictionary<TKey,TValue>: the members that
// storm.controls calls, written from its callers. Serializable, because DataGridViewEx saves its
// filters with BinaryFormatter.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	/// <summary>
	/// A dictionary that holds several values for each key. A key with no values left is removed.
	/// </summary>
	[Serializable]
	public class MultiDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, List<TValue>> values = new Dictionary<TKey, List<TValue>>();
		private readonly bool allowDuplicateValues;

		/// <param name="allowDuplicateValues">false keeps one copy of a value under a key.</param>
		public MultiDictionary(bool allowDuplicateValues)
		{
			this.allowDuplicateValues = allowDuplicateValues;
		}

		/// <summary>
		/// The number of keys.
		/// </summary>
		public int Count
		{
			get { return values.Count; }
		}

		public ICollection<TKey> Keys
		{
			get { return values.Keys; }
		}

		/// <summary>
		/// The values of a key, empty for a missing key. Setting replaces them.
		/// </summary>
		public ICollection<TValue> this[TKey key]
		{
			get
			{
				List<TValue> list;
				if (values.TryGetValue(key, out list))
					return list.AsReadOnly();
				return new TValue[0];
			}
			set
			{
				Remove(key);
				foreach (TValue item in value)
					Add(key, item);
			}
		}

		public void Add(TKey key, TValue value)
		{
			List<TValue> list;
			if (!values.TryGetValue(key, out list))
				values.Add(key, list = new List<TValue>());
			if (allowDuplicateValues || !list.Contains(value))
				list.Add(value);
		}

		public bool Remove(TKey key)
		{
			return values.Remove(key);
		}

		public bool Remove(TKey key, TValue value)
		{
			List<TValue> list;
			if (!values.TryGetValue(key, out list) || !list.Remove(value))
				return false;
			if (list.Count == 0)
				values.Remove(key);
			return true;
		}

		public bool ContainsKey(TKey key)
		{
			return values.ContainsKey(key);
		}

		public bool Contains(TKey key, TValue value)
		{
			List<TValue> list;
			return values.TryGetValue(key, out list) && list.Contains(value);
		}
	}
}
