using System;
using System.Collections.Generic;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// The kinds of change that a worker thread asks a progress window to show.
	/// </summary>
	public enum UiEvents
	{
		UpdateStep,
		UpdateMaximum,
		UpdateTitle
	}

	/// <summary>
	/// A change to show, and its value.
	/// </summary>
	public class UiEventMeta
	{
		public UiEventMeta(UiEvents type, object meta)
		{
			Type = type;
			Meta = meta;
		}

		public UiEvents Type { get; private set; }
		public object Meta { get; private set; }
	}

	/// <summary>
	/// Changes that any thread pushes and the UI thread applies, in order, with the function
	/// registered for their kind.
	/// </summary>
	public class UpdateUIEvents
	{
		private readonly Dictionary<UiEvents, Action<UiEventMeta>> functions = new Dictionary<UiEvents, Action<UiEventMeta>>();
		private readonly Queue<UiEventMeta> events = new Queue<UiEventMeta>();

		public void RegisterFunction(UiEvents type, Action<UiEventMeta> function)
		{
			functions[type] = function;
		}

		public void PushEvent(UiEventMeta meta)
		{
			lock (events)
				events.Enqueue(meta);
		}

		/// <summary>
		/// Applies the changes pushed so far; call it on the UI thread.
		/// </summary>
		public void Update()
		{
			while (true)
			{
				UiEventMeta meta;
				lock (events)
				{
					if (events.Count == 0)
						return;
					meta = events.Dequeue();
				}
				Action<UiEventMeta> function;
				if (functions.TryGetValue(meta.Type, out function))
					function(meta);
			}
		}
	}
}
