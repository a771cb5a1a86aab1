// Stand-in for Jesse Johnston's ObjectListView<T>, a bindable view of a list of objects: the members
// that the media planner calls, written from its callers. Filter is a boolean expression over the
// item's members ("IsSalesManager == true", "Network.Name == \"X\""), evaluated with DynamicExpresso;
// Sort is "Property [ASC|DESC]" items joined by commas. The view is read-only; a grid bound to it
// is told to reset when the filter or sort changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DynamicExpresso;

namespace JesseJohnston
{
	public class ObjectListView<T> : IBindingList
	{
		private readonly IList<T> list;
		private List<T> view;
		private string filter;
		private Func<T, bool> filterPredicate;
		private string sort;

		public ObjectListView(IList<T> list)
		{
			this.list = list;
			UpdateView();
		}

		/// <summary>
		/// The items shown are those for which the expression is true; null or empty shows all.
		/// </summary>
		public string Filter
		{
			get { return filter; }
			set
			{
				filterPredicate = string.IsNullOrEmpty(value) ? null : new Interpreter().ParseAsDelegate<Func<T, bool>>(value, "this");
				filter = value;
				UpdateView();
			}
		}

		/// <summary>
		/// "BeginDate DESC, Name": the items in the order of the properties named, ascending unless DESC.
		/// </summary>
		public string Sort
		{
			get { return sort; }
			set
			{
				sort = value;
				UpdateView();
			}
		}

		/// <summary>
		/// The index in the view of the first item that matches, or -1.
		/// </summary>
		public int Find(Predicate<T> match)
		{
			return view.FindIndex(match);
		}

		public T this[int index]
		{
			get { return view[index]; }
		}

		private void UpdateView()
		{
			IEnumerable<T> items = filterPredicate == null ? list : list.Where(filterPredicate);
			if (!string.IsNullOrEmpty(sort))
			{
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
				IOrderedEnumerable<T> sorted = null;
				foreach (string part in sort.Split(','))
				{
					string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					PropertyDescriptor property = properties.Find(words[0], true);
					if (property == null)
						throw new ArgumentException("No property " + words[0] + " to sort by.");
					bool descending = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
					Func<T, object> key = item => property.GetValue(item);
					if (sorted == null)
						sorted = descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default);
					else
						sorted = descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
				}
				items = sorted;
			}
			view = items.ToList();
			if (ListChanged != null)
				ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		#region IBindingList: a read-only view that tells of its resets

		public event ListChangedEventHandler ListChanged;

		public int Count { get { return view.Count; } }
		object IList.this[int index] { get { return view[index]; } set { throw new NotSupportedException(); } }
		public bool IsReadOnly { get { return true; } }
		public bool IsFixedSize { get { return true; } }
		public bool AllowNew { get { return false; } }
		public bool AllowEdit { get { return false; } }
		public bool AllowRemove { get { return false; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return false; } }
		public bool SupportsSorting { get { return false; } }
		public bool IsSorted { get { return false; } }
		public PropertyDescriptor SortProperty { get { return null; } }
		public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		public IEnumerator GetEnumerator() { return view.GetEnumerator(); }
		public bool Contains(object value) { return value is T && view.Contains((T)value); }
		public int IndexOf(object value) { return value is T ? view.IndexOf((T)value) : -1; }
		public void CopyTo(Array array, int index) { ((ICollection)view).CopyTo(array, index); }

		public int Add(object value) { throw new NotSupportedException(); }
		public void Clear() { throw new NotSupportedException(); }
		public void Insert(int index, object value) { throw new NotSupportedException(); }
		public void Remove(object value) { throw new NotSupportedException(); }
		public void RemoveAt(int index) { throw new NotSupportedException(); }
		public object AddNew() { throw new NotSupportedException(); }
		public void AddIndex(PropertyDescriptor property) { }
		public void RemoveIndex(PropertyDescriptor property) { }
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		public void RemoveSort() { throw new NotSupportedException(); }
		public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }

		#endregion
	}
}
