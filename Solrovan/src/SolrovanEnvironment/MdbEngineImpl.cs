using System.Configuration;
using Solrovan.Sys;

namespace Solrovan.SolrovanEnvironment
{
    /// <summary>
    /// The MDB database engine of the environment.
    /// </summary>
    public class MdbEngineImpl
    {
        /// <summary>
        /// The connection string named after type in the program's configuration file, or null when
        /// it has none.
        /// </summary>
        public static string GetDbConnectionString(DB_STR_TYPE type)
        {
            return ConfigurationManager.ConnectionStrings[type.ToString()]?.ConnectionString;
        }
    }
}
