namespace Solrovan.Sys
{
    public static partial class SolrovanEnvironment
    {
        /// <summary>
        /// The MDB engine as the environment hands it on: SolrovanEnvironment.MdbEngineImpl.GetDbConnectionString.
        /// </summary>
        public sealed class MdbEngineImpl : global::Solrovan.SolrovanEnvironment.MdbEngineImpl
        {
        }
    }
}
