namespace Solrovan.IBasePluginMkInterface
{
    /// <summary>
    /// The id of another module, as a config line names it. The default value (no id given) is not valid.
    /// </summary>
    public struct SolrovanModuleId
    {
        private readonly string Id;

        public SolrovanModuleId(string id)
        {
            Id = id;
        }

        public bool IsValid => !string.IsNullOrEmpty(Id);

        /// <summary>
        /// Events to the module go to this receiver; its own events carry it as the sender.
        /// </summary>
        public string EventAddress => Id;
    }
}
