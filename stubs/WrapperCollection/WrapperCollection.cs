// Stand-in for the WrapperCollection data-virtualization library: a list that holds the keys of
// all items in their sort order and reads the items themselves page by page from a provider. A
// subclass decides how pages are loaded; items not loaded yet read as default(T).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace WrapperCollection
{
    /// <summary>
    /// Gives the keys of all items in a sort order, and the items of some keys, aligned with them.
    /// </summary>
    public interface IItemsProvider<TKey, T>
    {
        IEnumerable<TKey> GetKeys(string propertyName, ListSortDirection direction);

        T[] GetData(TKey[] keys);
    }

    /// <summary>
    /// One page of items; Cts is cancelled when the page leaves the cache.
    /// </summary>
    public class Page<TKey, T>
    {
        private readonly Action<Page<TKey, T>> _loaded;

        public Page(int pageIndex, Action<Page<TKey, T>> loaded)
        {
            PageIndex = pageIndex;
            _loaded = loaded;
            Cts = new CancellationTokenSource();
        }

        public int PageIndex { get; }

        public CancellationTokenSource Cts { get; }

        public bool IsLoading { get; set; }

        public T[] Items { get; private set; }

        public void UpdateData(T[] data)
        {
            IsLoading = false;
            if (Cts.IsCancellationRequested)
                return;
            Items = data;
            _loaded(this);
        }
    }

    /// <summary>
    /// The most recently used pages, at most Capacity of them.
    /// </summary>
    public class PageCache<TKey, T>
    {
        private readonly LinkedList<Page<TKey, T>> _pages = new LinkedList<Page<TKey, T>>();

        public PageCache(int capacity)
        {
            Capacity = capacity;
        }

        public int Capacity { get; }

        public IEnumerable<Page<TKey, T>> Pages
        {
            get { return _pages; }
        }

        public bool TryGet(int pageIndex, out Page<TKey, T> page)
        {
            LinkedListNode<Page<TKey, T>> node = _pages.First;
            while (node != null && node.Value.PageIndex != pageIndex)
                node = node.Next;
            page = node?.Value;
            if (node == null)
                return false;
            _pages.Remove(node);
            _pages.AddFirst(node);
            return true;
        }

        public void Add(Page<TKey, T> page)
        {
            _pages.AddFirst(page);
            while (_pages.Count > Capacity)
            {
                _pages.Last.Value.Cts.Cancel();
                _pages.RemoveLast();
            }
        }

        public void Clear()
        {
            foreach (Page<TKey, T> page in _pages)
                page.Cts.Cancel();
            _pages.Clear();
        }
    }

    public abstract class ASyncWrapperCollection<TKey, T> : IList, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private List<TKey> _index2Key;

        protected ASyncWrapperCollection(IItemsProvider<TKey, T> provider, int pageSize, int cacheCapacity)
        {
            ItemsProvider = provider;
            PageSize = pageSize;
            CacheData = new PageCache<TKey, T>(cacheCapacity);
            GuiScheduler = SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext()
                : TaskScheduler.Default;
        }

        public event EventHandler Sorted;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public IItemsProvider<TKey, T> ItemsProvider { get; }

        public int PageSize { get; }

        protected PageCache<TKey, T> CacheData { get; }

        /// <summary>
        /// Where loaded pages are handed to the list: the thread that created it.
        /// </summary>
        protected TaskScheduler GuiScheduler { get; }

        /// <summary>
        /// The keys of all items in their order, read in the provider's own order on first use. With
        /// no provider the list is empty.
        /// </summary>
        protected IList<TKey> Index2Key
        {
            get
            {
                if (_index2Key == null)
                    _index2Key = ItemsProvider == null ? new List<TKey>() : ItemsProvider.GetKeys(null, ListSortDirection.Ascending).ToList();
                return _index2Key;
            }
        }

        /// <summary>
        /// Reads the keys again in the order given and drops every page.
        /// </summary>
        public void Sort(string propertyName, ListSortDirection direction)
        {
            CacheData.Clear();
            _index2Key = ItemsProvider == null ? new List<TKey>() : ItemsProvider.GetKeys(propertyName, direction).ToList();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            Sorted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Starts loading a page; the page calls UpdateData on the GUI scheduler when it is read.
        /// </summary>
        protected abstract void LoadPage(int pageIndex);

        protected Page<TKey, T> CreatePage(int pageIndex)
        {
            Page<TKey, T> page = new Page<TKey, T>(pageIndex, PageLoaded);
            CacheData.Add(page);
            return page;
        }

        private void PageLoaded(Page<TKey, T> page)
        {
            int first = page.PageIndex * PageSize;
            for (int i = 0; i < page.Items.Length && first + i < Count; i++)
            {
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Replace, page.Items[i], default(T), first + i));
            }
        }

        public T this[int index]
        {
            get
            {
                int pageIndex = index / PageSize;
                if (CacheData.TryGet(pageIndex, out Page<TKey, T> page) && page.Items != null)
                    return index % PageSize < page.Items.Length ? page.Items[index % PageSize] : default(T);
                LoadPage(pageIndex);
                return default(T);
            }
        }

        public int Count
        {
            get { return Index2Key.Count; }
        }

        public int IndexOf(object value)
        {
            foreach (Page<TKey, T> page in CacheData.Pages.Where(p => p.Items != null))
            {
                int i = Array.IndexOf(page.Items, value);
                if (i >= 0)
                    return page.PageIndex * PageSize + i;
            }
            return -1;
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], index + i);
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        void IList.Clear()
        {
            throw new NotSupportedException();
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
    }
}
