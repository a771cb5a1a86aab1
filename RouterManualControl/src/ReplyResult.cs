using System;
using System.Collections.Generic;
using MatrixTypes;

namespace RouterManualControl
{
    /// <summary>
    /// Тип асинхронного запроса к матрице.
    /// </summary>
    public enum AsyncEventType
    {
        None,
        LoadData,
        SaveData,
        RemoveData
    }

    public interface IReplyError
    {
        string Text { get; }
    }

    /// <summary>
    /// How a request to the matrix ended; SpecifyResult holds what the reply carried.
    /// </summary>
    public interface IReplyResult
    {
        object SpecifyResult { get; }
    }

    /// <summary>
    /// No reply yet.
    /// </summary>
    public class EmptyResult : IReplyResult
    {
        public object SpecifyResult
        {
            get { return null; }
        }
    }

    /// <summary>
    /// No reply came in time, or the wait was cancelled.
    /// </summary>
    public class TimeoutResult : IReplyResult
    {
        public object SpecifyResult
        {
            get { return null; }
        }
    }

    /// <summary>
    /// The matrix refused the request; SpecifyResult is the IReplyError.
    /// </summary>
    public class ErrorResult : IReplyResult
    {
        public ErrorResult(IReplyError error)
        {
            SpecifyResult = error;
        }

        public object SpecifyResult { get; private set; }
    }

    /// <summary>
    /// The matrix did it; SpecifyResult is the item, or the list of items, that it replied with.
    /// </summary>
    public class SuccessResult : IReplyResult
    {
        public SuccessResult(ICustomItem item)
        {
            SpecifyResult = item;
        }

        public SuccessResult(List<ICustomItem> items)
        {
            SpecifyResult = items;
        }

        public object SpecifyResult { get; private set; }
    }

    public delegate void AcyncResultEvent(object result);

    /// <summary>
    /// Hands the result of a request made for a dialog back to that dialog.
    /// </summary>
    public interface IAcyncResult
    {
        event AcyncResultEvent OnAcyncResultEvent;
        void ShowResult(IReplyResult result);
    }

    public class AcyncResult : IAcyncResult
    {
        public event AcyncResultEvent OnAcyncResultEvent;

        public void ShowResult(IReplyResult result)
        {
            if (OnAcyncResultEvent != null)
                OnAcyncResultEvent(result);
        }
    }
}
