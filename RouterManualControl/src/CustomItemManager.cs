using System;
using System.Collections.Generic;
using D3API.Common.Generic;
using MatrixTypes;
using Solrovan.Events;

namespace RouterManualControl
{
    public delegate void CustomItemEvent(ICustomItemEntity entity);
    public delegate void ReplyErrorEvent(ICustomItem item, IReplyError error);
    public delegate void ReplyEvent(ICustomItem item);
    public delegate void ReplyEvents(List<ICustomItem> items);

    public interface ICustomItemEntity
    {
        ThreadSafeList<ICustomItem> Items { get; }
    }

    /// <summary>
    /// Items that the matrix keeps (macros, presets), loaded and saved by asynchronous requests.
    /// Each request is answered by one reply event: OnReplyItemsLoaded for LoadItems, OnReplyValue
    /// for TrySaveItem and OnReplyValues for TrySaveItems, or else OnReplyError or OnReplyTimeout
    /// with the (first) item asked about, null for a load. The events come on a thread other than
    /// the UI thread, after Items has been brought up to date.
    /// </summary>
    public interface ICustomItemManager : ICustomItemEntity
    {
        event CustomItemEvent OnReplyItemsLoaded;
        event ReplyErrorEvent OnReplyError;
        event ReplyEvent OnReplyTimeout;
        event ReplyEvent OnReplyValue;
        event ReplyEvents OnReplyValues;
        void LoadItems();
        /// <summary>
        /// The item's State says what to do: Creating, Updating or Removing.
        /// </summary>
        void TrySaveItem(ICustomItem item);
        void TrySaveItems(List<ICustomItem> items);
    }

    /// <summary>
    /// One list of the matrix (LIST of its requests: MACROS or PRESETS). A reply is matched to its
    /// request by the REQ_ID that both carry; a reply to no pending request (one that has timed
    /// out) is dropped.
    /// </summary>
    public class CustomItemManager : ICustomItemManager
    {
        private class Request
        {
            // Null for a load.
            public List<ICustomItem> Items;
            public bool Single;
            public DateTime Sent = DateTime.Now;
        }

        private readonly RouterMatrixManager matrix;
        private readonly string list;
        private readonly Dictionary<string, Request> requests = new Dictionary<string, Request>();

        public CustomItemManager(RouterMatrixManager matrixManager, string listName)
        {
            matrix = matrixManager;
            list = listName;
        }

        public ThreadSafeList<ICustomItem> Items { get; } = new ThreadSafeList<ICustomItem>();

        public event CustomItemEvent OnReplyItemsLoaded;
        public event ReplyErrorEvent OnReplyError;
        public event ReplyEvent OnReplyTimeout;
        public event ReplyEvent OnReplyValue;
        public event ReplyEvents OnReplyValues;

        public void LoadItems()
        {
            Send(matrix.NewRequest("MATRIX_LOAD", list), new Request());
        }

        public void TrySaveItem(ICustomItem item)
        {
            TrySave(new Request { Items = new List<ICustomItem> { item }, Single = true });
        }

        public void TrySaveItems(List<ICustomItem> items)
        {
            TrySave(new Request { Items = items });
        }

        private void TrySave(Request request)
        {
            IEvent evt = matrix.NewRequest("MATRIX_SAVE", list);
            evt.SetValue("ITEMS", request.Items.Count);
            for (int i = 0; i < request.Items.Count; i++)
            {
                ICustomItem item = request.Items[i];
                string path = "ITEM_" + i + "\\";
                evt.SetValue(path + "ID", item.Id);
                evt.SetValue(path + "NAME", item.UserName);
                evt.SetValue(path + "STATE", item.State.ToString());
                MacrosItem macros = item as MacrosItem;
                evt.SetValue(path + "DATA", macros == null ? "" : string.Join(" ", macros.Presets));
            }
            Send(evt, request);
        }

        private void Send(IEvent evt, Request request)
        {
            lock (requests)
                requests[Convert.ToString(evt.GetValue("REQ_ID"))] = request;
            EventManager.FireEvent(evt);
        }

        /// <summary>
        /// Takes a MATRIX_REPLY or MATRIX_ERROR of this list.
        /// </summary>
        internal void OnReply(IEvent evt)
        {
            Request request;
            lock (requests)
            {
                string id = Convert.ToString(evt.GetValue("REQ_ID"));
                if (!requests.TryGetValue(id, out request))
                    return;
                requests.Remove(id);
            }
            if (evt.Type == "MATRIX_ERROR")
            {
                if (OnReplyError != null)
                    OnReplyError(FirstItem(request), new ReplyError(Convert.ToString(evt.GetValue("TEXT"))));
                return;
            }
            List<ICustomItem> items = ReadItems(evt);
            if (request.Items == null)
            {
                Items.Reset(items);
                if (OnReplyItemsLoaded != null)
                    OnReplyItemsLoaded(this);
                return;
            }
            foreach (ICustomItem item in items)
            {
                Items.RemoveAll(old => old.Id == item.Id);
                if (item.State == ItemState.Removing)
                    continue;
                item.State = ItemState.None;
                Items.Add(item);
            }
            if (request.Single && OnReplyValue != null)
                OnReplyValue(items[0]);
            else if (!request.Single && OnReplyValues != null)
                OnReplyValues(items);
        }

        /// <summary>
        /// Raises OnReplyTimeout for each request older than timeout, and forgets it.
        /// </summary>
        internal void CheckTimeouts(TimeSpan timeout)
        {
            List<Request> late = new List<Request>();
            lock (requests)
                foreach (KeyValuePair<string, Request> request in new List<KeyValuePair<string, Request>>(requests))
                    if (DateTime.Now - request.Value.Sent > timeout)
                    {
                        late.Add(request.Value);
                        requests.Remove(request.Key);
                    }
            foreach (Request request in late)
                if (OnReplyTimeout != null)
                    OnReplyTimeout(FirstItem(request));
        }

        private static ICustomItem FirstItem(Request request)
        {
            return request.Items == null || request.Items.Count == 0 ? null : request.Items[0];
        }

        private List<ICustomItem> ReadItems(IEvent evt)
        {
            List<ICustomItem> items = new List<ICustomItem>();
            for (int i = 0; i < Convert.ToInt32(evt.GetValue("ITEMS")); i++)
            {
                string path = "ITEM_" + i + "\\";
                CustomItem item = list == "MACROS" ? new MacrosItem { Presets = new List<string>(Convert.ToString(
                    evt.GetValue(path + "DATA")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) } : new CustomItem();
                item.Id = Convert.ToString(evt.GetValue(path + "ID"));
                item.UserName = Convert.ToString(evt.GetValue(path + "NAME"));
                ItemState state;
                Enum.TryParse(Convert.ToString(evt.GetValue(path + "STATE")), out state);
                item.State = state;
                items.Add(item);
            }
            return items;
        }
    }
}
