/*
 * Keeps a paged collection whose pages are fetched on one background task. LoadPage queues each
 * uncached page on a stack and signals an auto-reset event. The loader task wakes, drains the
 * stack newest-first, skips cancelled pages, fetches each page's keys from the provider and runs
 * UpdateData on the GUI scheduler. Dispose cancels the token, wakes the loader, waits for it to
 * finish and releases its handles; the finalizer calls Dispose if that was not done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WrapperCollection;

namespace MdbHistoryBrowser.ViewModels.WrapperCollection
{
  class OneThreadWrapperCollection<TKey, T>: ASyncWrapperCollection<TKey, T>, IDisposable
  {
    #region Private data 
    /// <summary>
    /// Auto-reset, so one wait consumes one signal; the inner loop drains every queued page per
    /// wake-up anyway.
    /// </summary>
    private readonly AutoResetEvent _resetEvent = new AutoResetEvent(false);
    /// <summary>
    /// A stack, so the most recently requested page loads first; it is shared with the loader task
    /// and always accessed under its lock.
    /// </summary>
    private readonly Stack<Page<TKey, T>> _pageStack = new Stack<Page<TKey, T>>();
    private Task _pageLoadThread;
    private CancellationTokenSource _cancelTokenSource;

    private bool _isDisposed;
    private const string _finalizeMsg = "OneThreadWrapperCollection was not disposed!";
    #endregion 
    #region Constructors

    public OneThreadWrapperCollection(IItemsProvider<TKey, T> provider, int pageSize, int cacheCapicity)
      : base(provider, pageSize, cacheCapicity)
    {
      // Capacities below 2 are rejected before the loader task is started.
      if (cacheCapicity < 2)
      {
        throw new ArgumentException("Cache Capicity can not be less then 2");
      }
      _cancelTokenSource = new CancellationTokenSource();
      _pageLoadThread = Task.Factory.StartNew(LoadPageAction, _cancelTokenSource.Token);
    }
    #endregion

    protected override void LoadPage(int pageIndex)
    {
      if (_isDisposed)
        return;
      // A page already in the cache is not queued again.
      if (CacheData.TryGet(pageIndex, out var page))
        return;
      var p = CreatePage(pageIndex);
      lock (_pageStack)
      {
        _pageStack.Push(p);
      }
      try
      {
        _resetEvent.Set();
      }
      catch (ObjectDisposedException e)
      {
        var msg = D3API.Common.Helpers.ExceptionToStringExpander.GetExpandedException(e);
        var message = $"{GlobalConstants.AppName} LoadPage ResetEvent.Set() Exception: {msg}";
        Solrovan.Sys.DebugLog.DoDbgLog(GlobalConstants.AppName, "LoadPage", message, Solrovan.Sys.EVT_LOG_TYPE.DBG_ERROR_EVENT);
        // A disposed event means the collection is shutting down; it disposes itself unless that
        // already happened.
        if (_isDisposed) return;        
        Dispose();
      }
    }
    private void LoadPageAction()
    {
      var token = _cancelTokenSource.Token;
      while (!_cancelTokenSource.IsCancellationRequested)
      {
        _resetEvent.WaitOne();
        while (!_cancelTokenSource.IsCancellationRequested)
        {
          Page<TKey, T> currentPage;
          lock (_pageStack)
          {
            // An empty stack returns to WaitOne until the next page is queued.
            if (!_pageStack.Any()) break;
            currentPage = _pageStack.Pop();
          }
          if (currentPage == null)
            continue;
          if (currentPage.Cts.IsCancellationRequested)
            continue;
          var pageIndex = currentPage.PageIndex;
          // Keys come from the page's slice of Index2Key; for example, page 2 with PageSize 50
          // takes keys 100 to 149.
          var keys = Index2Key.Skip(pageIndex * PageSize).Take(PageSize).ToArray();
          //загружаем данные страницы
          currentPage.IsLoading = true;
          T[] data;
          try
          {
            data = ItemsProvider.GetData(keys);
          }
          catch (Exception e)
          {
            // A page that fails is logged and left, so that one database error does not end the loader.
            var msg = D3API.Common.Helpers.ExceptionToStringExpander.GetExpandedException(e);
            var message = $"{GlobalConstants.AppName} GetData Exception: {msg}";
            Solrovan.Sys.DebugLog.DoDbgLog(GlobalConstants.AppName, "LoadPageAction", message, Solrovan.Sys.EVT_LOG_TYPE.DBG_ERROR_EVENT);
            continue;
          }
          // Null data is dropped; otherwise UpdateData runs on GuiScheduler rather than on the
          // loader task.
          if (data != null)
          {
            var newTask = new Task(() =>
            {
              currentPage.UpdateData(data);
            });
            //обновляем данные в потоке GUI
            newTask.Start(GuiScheduler);
          }
        }
      }
    }

    /// <summary>
    /// Repeated calls return at once. Set after Cancel wakes a loader blocked in WaitOne so both
    /// loops see the cancellation and exit, which lets Wait return. A fault from the task is logged
    /// as an AggregateException.
    /// </summary>
    public void Dispose()
    {
      if (_isDisposed)
        return;
      _isDisposed = true;
      _cancelTokenSource.Cancel();
      _resetEvent.Set();
      try
      {
        _pageLoadThread.Wait();
      }
      catch (AggregateException e)
      {
        var msg = D3API.Common.Helpers.ExceptionToStringExpander.GetExpandedException(e);
        var message = $"{GlobalConstants.AppName} PageLoadThread Wait Exception: {msg}";
        Solrovan.Sys.DebugLog.DoDbgLog(GlobalConstants.AppName, "Dispose", message, Solrovan.Sys.EVT_LOG_TYPE.DBG_ERROR_EVENT);
      }
      _cancelTokenSource.Dispose();
      _pageLoadThread.Dispose();
      _resetEvent.Dispose();
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Logs a warning each time it runs, so an undisposed collection shows up in the log.
    /// </summary>
    ~OneThreadWrapperCollection()
    {
      if (!_isDisposed) Dispose();
      Solrovan.Sys.DebugLog.DoDbgLog(GlobalConstants.AppName, "Finalize", _finalizeMsg, Solrovan.Sys.EVT_LOG_TYPE.DBG_WARNING_EVENT);
    }
  }
}
