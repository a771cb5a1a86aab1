namespace Solrovan.Events
{
    /// <summary>
    /// A tree of named values. Paths go down the tree with backslashes: "outs\\out00\\name".
    /// </summary>
    public interface IValueContainer
    {
        object GetValue(string path);
        void SetValue(string path, object value);
        IValueContainer FindNode(string path);
        /// <summary>
        /// Creates the child, or replaces the one of the same name with an empty node.
        /// </summary>
        IValueContainer CreateNode(string name, string value);
    }

    public interface IEvent : IValueContainer
    {
        string Type { get; set; }
        string Sender { get; set; }
        string Receiver { get; set; }
    }

    public interface IEventEndPoint
    {
        string EventEndPointName { get; }
        bool OnAcceptEvent(IEvent evt);
        /// <summary>
        /// A returned event is fired as the reply.
        /// </summary>
        IEvent OnEvent(IEvent evt);
    }

    public interface IEventServerConnection
    {
        bool Connected { get; }
        void Disconnect();
        /// <summary>
        /// A null argument matches any value.
        /// </summary>
        void Subscribe(string type, string receiver, string sender);
        void Subscribe(string type, string receiver, string sender, string source);
    }
}
