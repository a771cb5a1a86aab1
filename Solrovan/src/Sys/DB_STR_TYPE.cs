namespace Solrovan.Sys
{
    /// <summary>
    /// The databases whose connection strings the environment gives; each is a connection string
    /// of the same name in the program's configuration.
    /// </summary>
    public enum DB_STR_TYPE
    {
        DB_STR_WINTERM,
        DST_INQ_SIDB
    }
}
