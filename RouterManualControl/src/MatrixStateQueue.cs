using System;
using System.Collections.Generic;

namespace RouterManualControl
{
    public enum MatrixQueueState
    {
        ItemsLoaded,
        Error,
        Timeout
    }

    public delegate void MatrixQueueStateEvent();

    /// <summary>
    /// Carries the outcome of a request from the thread that got the reply to the UI thread:
    /// AddStateToQueue may be called from any thread, and CheckQueueState raises the event of the
    /// oldest state on the thread that calls it.
    /// </summary>
    public class MatrixStateQueue
    {
        private readonly Queue<MatrixQueueState> states = new Queue<MatrixQueueState>();

        public event MatrixQueueStateEvent OnMatrixStateItemsLoadedEvent;
        public event MatrixQueueStateEvent OnMatrixStateErrorEvent;
        public event MatrixQueueStateEvent OnMatrixStateTimeoutEvent;

        public void AddStateToQueue(MatrixQueueState state)
        {
            lock (states)
                states.Enqueue(state);
        }

        public void CheckQueueState()
        {
            MatrixQueueState state;
            lock (states)
            {
                if (states.Count == 0)
                    return;
                state = states.Dequeue();
            }
            MatrixQueueStateEvent handler = state == MatrixQueueState.ItemsLoaded ? OnMatrixStateItemsLoadedEvent
                : state == MatrixQueueState.Error ? OnMatrixStateErrorEvent : OnMatrixStateTimeoutEvent;
            if (handler != null)
                handler();
        }
    }
}
