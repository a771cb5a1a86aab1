/*
 * Reads change-history rows from SQL Server through Dapper and serves them as keyed groups to an
 * item provider, together with lookup lists for filter inputs. Every method opens its own
 * SqlConnection from the stored connection string, and most failures are logged through DebugLog
 * and returned as empty, null or default results instead of being thrown. GetKeys first gives a
 * GroupID to ungrouped rows through UpdateGroupId, then returns the distinct group IDs in the
 * requested order, narrowed by Filter. GetData then loads every row for a batch of those IDs and
 * folds them into PH_HISTORY_GROUP objects placed in the same slots as the keys. The search
 * helpers share QueryMultiple and cap their lists at TAKE_LIMIT while still reporting the full
 * count.
 */
using Dapper;
using Solrovan;
using Solrovan.Sys;
using MdbHistoryBrowser.ViewModels;
using D3API.Common.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WrapperCollection;
using MdbHistoryBrowser.Properties;
using CommonUtils.Annotations;

namespace MdbHistoryBrowser.Models
{
    /// <inheritdoc cref="IItemsProvider{TKey,TItem}"/>
    internal class PhHistoryProvider :  IItemsProvider<int, PH_HISTORY_GROUP>
    {
        #region Properties

        /// <summary>
        /// The list is cached after the first query that completes. If the query throws,
        /// _attributes stays null, null is returned and the next get runs the query again.
        /// </summary>
        public string[] Attributes
        {
            get
            {
                if (_attributes != null)
                {
                    return _attributes;
                }

                using (var connection = new SqlConnection(_connectionString))
                {
                    try
                    {
                        _attributes = connection.Query<string>(
                            "SELECT DISTINCT Name FROM ATTRIBS WHERE Name IS NOT NULL ORDER BY Name;").ToArray();
                    }
                    catch (Exception ex)
                    {
                        var exString = ExceptionToStringExpander.GetExpandedException(ex);
                        var errMsg = "MdbHistoryBrowser: Exception in get Attributes " + exString;
                        DebugLog.DoDbgLog("MdbHistoryBrowser", GET_ATTRIBUTES_PROP, errMsg, EVT_LOG_TYPE.ERROR);
                    }
                }

                return _attributes;
            }
        }

        /// <summary>
        /// Uses the same caching rule as Attributes, over the Name column of PH_HISTORY: null means
        /// not yet loaded or the last load failed.
        /// </summary>
        public string[] Names
        {
            get
            {
                if (_names != null)
                {
                    return _names;
                }

                using (var connection = new SqlConnection(_connectionString))
                {
                    try
                    {
                        _names = connection.Query<string>(
                            "SELECT DISTINCT Name FROM PH_HISTORY WHERE Name IS NOT NULL ORDER BY Name;").ToArray();
                    }
                    catch (Exception ex)
                    {
                        var exString = ExceptionToStringExpander.GetExpandedException(ex);
                        var errMsg = "MdbHistoryBrowser: Exception in Get Names " + exString;
                        DebugLog.DoDbgLog("MdbHistoryBrowser", "Get Names", errMsg, EVT_LOG_TYPE.ERROR);
                    }
                }

                return _names;
            }
        }

        /// <summary>
        /// Never reassigned here. GetKeys reads its IsEmpty, StringBuilder and DynamicParameters on
        /// every call, so all filtering that reaches the key query comes from the state of this
        /// instance.
        /// </summary>
        [NotNull]
        public PhHistoryFilter Filter { get; } = PhHistoryFilter.Empty;

        #endregion

        /// <summary>
        /// No connection is opened here; the string is only checked and stored, so a bad server or
        /// database shows up later as logged errors from the other methods.
        /// </summary>
        public PhHistoryProvider(string connection_string)
        {
            if(string.IsNullOrEmpty(connection_string))
            {
                throw new ArgumentNullException("MdbHistoryBrowser: Connection string can not be a null or empty");
            }

            _connectionString = connection_string;
        }

        /// <summary>
        /// Takes the highest veri row in components for 'mdb.ph_history'. No row gives
        /// TableNotExists, and a veri below REQUIRED_REVISION gives NeedUpdates (for example, veri
        /// 3 is below 4). Any exception, including an unreachable server, gives
        /// ConnectionNotExists.
        /// </summary>
        public TableState CheckTablesByVersion()
        {
            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    var res = connection.QueryFirstOrDefault<components>(@"SELECT * FROM components WHERE name = 'mdb.ph_history' ORDER BY veri DESC;");

                    if (res == null)
                    {
                        DebugLog.DoDbgLog("MdbHistoryBrowser", CHECK_TABLES_BY_VERSION_PROP, "MdbHistoryBrowser:\t" +
                            Resources.TableNotExists, EVT_LOG_TYPE.ERROR);
                        return TableState.TableNotExists;
                    }

                    if (res.veri < REQUIRED_REVISION)
                    {
                        DebugLog.DoDbgLog("MdbHistoryBrowser", CHECK_TABLES_BY_VERSION_PROP, "MdbHistoryBrowser:\t" +
                            Resources.NeedUpdates, EVT_LOG_TYPE.ERROR);
                        return TableState.NeedUpdates;
                    }

                    return TableState.Ok;
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in Check Tables By Version " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "Check Tables By Version", errMsg, EVT_LOG_TYPE.ERROR);
                    return TableState.ConnectionNotExists;
                }
            }
        }

        /// <summary>
        /// An empty array returns an empty list without opening a connection. int.Parse runs
        /// outside the try block, so a non-numeric id throws FormatException to the caller instead
        /// of being logged.
        /// </summary>
        public async Task<List<AttributeItem>> GetAttributesAsync(string[] attr_val_ids)
        {
            var result = new List<AttributeItem>();

            if (!attr_val_ids.Any())
                return result;

            var int_attributes = attr_val_ids.Select(int.Parse).ToArray();

            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    // Dapper expands IN @int_attributes into one parameter per element. Its
                    // multi-mapping splits on the second id column by default, so av.id and
                    // av.Name fill ATTRIB_VALS, and a.id and a.Name fill ATTRIBS.
                    var query_data = @"
                SELECT av.id, av.Name, a.id, a.Name
                FROM ATTRIB_VALS AS av
                INNER JOIN ATTRIBS AS a ON av.attr_id = a.id
                WHERE av.id IN @int_attributes
            ";

                    var attribs = await connection.QueryAsync<ATTRIB_VALS, ATTRIBS, AttributeItem>(
                        query_data,
                        (av, a) => new AttributeItem(av.id, a.Name, av.Name),
                        new { int_attributes });

                    result.AddRange(attribs);
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in GetAttributes " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "GetAttributes", errMsg, EVT_LOG_TYPE.ERROR);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs two statements in one batch: up to TAKE_LIMIT distinct matching values, then the
        /// total distinct count. This lets the caller detect a cut-off list; for example, 1500
        /// matches yield 1000 names with count 1500. An empty attr_name throws before any query
        /// runs.
        /// </summary>
        public string[] GetAttributesValues(string attr_name, string search_pattern, out int count)
        {
            if (string.IsNullOrEmpty(attr_name)) { throw new ArgumentNullException(nameof(attr_name)); }

            var query = @"
                SELECT DISTINCT TOP (@limit) AV.Name
                FROM ATTRIBS AS A
                    INNER JOIN ATTRIB_VALS AS AV ON A.id = AV.attr_id
                WHERE A.Name = @attr_name
                    AND (@search_pattern IS NULL OR AV.Name LIKE @search_pattern ESCAPE '~')
                ORDER BY AV.Name;
                SELECT COUNT (DISTINCT AV.Name)
                FROM ATTRIBS AS A
                    INNER JOIN ATTRIB_VALS AS AV ON A.id = AV.attr_id
                WHERE A.Name = @attr_name
                    AND (@search_pattern IS NULL OR AV.Name LIKE @search_pattern ESCAPE '~');
            ";

            // For example, "Abc" becomes "%abc%". A null or empty input becomes null, which takes
            // the @search_pattern IS NULL branch and matches all rows. The text is not escaped
            // here, so % or _ in it act as LIKE wildcards unless preceded by ~, the declared
            // escape character.
            var pattern = string.IsNullOrEmpty(search_pattern) ? null :
                "%" + search_pattern.ToLower(CultureInfo.InvariantCulture) + "%";

            // If QueryMultiple fails it returns (null, 0), so callers may get a null array
            // together with count 0.
            var (attributes, count_attributes) = QueryMultiple(query, new { limit = TAKE_LIMIT, attr_name, search_pattern = pattern });

            count = count_attributes;

            return attributes;
        }

        /// <summary>
        /// Uses the same capped-list-plus-count batch and pattern rule as GetAttributesValues,
        /// applied to the UserName column of PH_HISTORY.
        /// </summary>
        public string[] GetUsersNames(string search_pattern, out int count)
        {
            var query = @"
                SELECT DISTINCT TOP (@limit) UserName FROM PH_HISTORY
                WHERE @search_pattern IS NULL OR UserName LIKE @search_pattern ESCAPE '~'
                ORDER BY UserName;
                SELECT COUNT(DISTINCT UserName) FROM PH_HISTORY
                WHERE @search_pattern IS NULL OR UserName LIKE @search_pattern ESCAPE '~';
            ";

            var pattern = string.IsNullOrEmpty(search_pattern) ? null :
                "%" + search_pattern.ToLower(CultureInfo.InvariantCulture) + "%";

            var (users, count_users) = QueryMultiple(query, new { limit = TAKE_LIMIT, search_pattern = pattern });

            count = count_users;

            return users;
        }

        /// <summary>
        /// Uses the same capped-list-plus-count batch and pattern rule, applied to the HostName
        /// column of PH_HISTORY.
        /// </summary>
        public string[] GetHosts(string search_pattern, out int count)
        {
            var query = @"
                SELECT DISTINCT TOP (@limit) HostName FROM PH_HISTORY
                WHERE @search_pattern IS NULL OR HostName LIKE @search_pattern ESCAPE '~'
                ORDER BY HostName;
                SELECT COUNT(DISTINCT HostName) FROM PH_HISTORY
                WHERE @search_pattern IS NULL OR HostName LIKE @search_pattern ESCAPE '~';
            ";

            var pattern = string.IsNullOrEmpty(search_pattern) ? null :
                "%" + search_pattern.ToLower(CultureInfo.InvariantCulture) + "%";

            var (hosts, count_hosts) = QueryMultiple(query, new { limit = TAKE_LIMIT, search_pattern = pattern });

            count = count_hosts;

            return hosts;
        }

        /// <summary>
        /// Queries only while the state is Unknown and PhID is non-zero, so a group is checked
        /// once. If the lookup failed, ExistsElemAsync returns Unknown and a later call tries
        /// again.
        /// </summary>
        public async Task CheckStateInDbAsync(PH_HISTORY_GROUP ph_history_group)
        {
            if (ph_history_group.StateInDB != PhStateInDB.Unknown)
                return;

            if (ph_history_group.PhID == 0)
                return;

            ph_history_group.StateInDB = await ExistsElemAsync(ph_history_group.PhID);
        }

        /// <summary>
        /// The CASE EXISTS yields 1 or 0 cast to INT, which ExecuteScalarAsync&lt;bool&gt; reads as
        /// true or false: 1 maps to Exists and 0 to Deleted. An exception leaves the result
        /// Unknown.
        /// </summary>
        private async Task<PhStateInDB> ExistsElemAsync(int ph_id)
        {
            PhStateInDB result = PhStateInDB.Unknown;
            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    const string query = @"
                SELECT CAST(
                   CASE WHEN EXISTS(SELECT id FROM PH where id = @ph_id) THEN 1 
                   ELSE 0 
                   END 
                AS INT);
            ";
                    var isExisted = await connection.ExecuteScalarAsync<bool>(query, new { ph_id });
                    result = isExisted ? PhStateInDB.Exists : PhStateInDB.Deleted;
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in ExistsElem " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "ExistsElem", errMsg, EVT_LOG_TYPE.ERROR);
                }
            }

            return result;
        }

        /// <summary>
        /// TitleIsLoaded is set before any await, so repeated calls skip the lookup even if it
        /// later fails or finds nothing. The lookup is also skipped when the group already holds a
        /// Name item or PhID is zero.
        /// </summary>
        public async Task LoadTitleAsync(PH_HISTORY_GROUP ph_history_group)
        {
            if (ph_history_group.TitleIsLoaded)
                return;

            ph_history_group.TitleIsLoaded = true;

            if (ph_history_group.PhItems.ContainsKey("Name"))
                return;

            if (ph_history_group.PhID == 0)
                return;

            // The state returned with the title overwrites StateInDB, so this call can also settle
            // a group's existence without CheckStateInDbAsync.
            var (title, state) = await GetTitleAsync(ph_history_group.PhID);

            ph_history_group.StateInDB = state;

            if (string.IsNullOrEmpty(title))
                return;

            ph_history_group.PhItems["Ph_Title"] = new PhHistoryField("Ph_Title", title);
        }

        /// <summary>
        /// First reads the current name from PH; a non-empty name returns with Exists. Otherwise it
        /// takes the newest 'Name' value recorded in PH_HISTORY for that id (highest ID first) and
        /// returns it with Deleted. After a logged exception, the title read so far is returned,
        /// also with Deleted.
        /// </summary>
        private async Task<Tuple<string, PhStateInDB>> GetTitleAsync(int ph_id)
        {
            string result = null;
            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    result = await connection.QueryFirstOrDefaultAsync<string>(
                        "SELECT Name FROM PH WHERE id = @ph_id;", new { ph_id });

                    if (!string.IsNullOrEmpty(result))
                    {
                        return Tuple.Create(result, PhStateInDB.Exists);
                    }

                    const string query = @"
                SELECT Value FROM PH_HISTORY
                WHERE Name = 'Name' AND PH_ID = @ph_id
                ORDER BY ID DESC;
            ";
                    result = await connection.QueryFirstOrDefaultAsync<string>(query, new { ph_id });
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in GetTitle " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "GetTitle", errMsg, EVT_LOG_TYPE.ERROR);
                }
            }

            return Tuple.Create(result, PhStateInDB.Deleted);
        }

        #region Private

        #region Implementation of IItemsProvider

        /// <summary>
        /// Only the four listed column names are placed into the SQL text; any other value,
        /// including null, orders by GroupID. Ascending maps to ASC and every other direction to
        /// DESC.
        /// </summary>
        public IEnumerable<int> GetKeys(string prop_name, ListSortDirection order)
        {
            var order_prop = (prop_name == "PH_ID" ||
                              prop_name == "ModifyDate" ||
                              prop_name == "HostName" ||
                              prop_name == "UserName")
                ? prop_name ?? ""
                : "GroupID";

            var order_dir = order == ListSortDirection.Ascending ? "ASC" : "DESC";

            var query = @"
                SELECT GroupID FROM PH_HISTORY
                WHERE GroupID IS NOT NULL                
            ";

            object parameters = null;

            if (!Filter.IsEmpty)
            {
                // The filter text becomes an extra parenthesised AND clause, while its values
                // travel separately as DynamicParameters.
                query = string.Format("{0} AND ({1})", query, Filter.StringBuilder);
                parameters = Filter.DynamicParameters;
            }

            query = $"{query} ORDER BY {order_prop} {order_dir};";

            var result = Enumerable.Empty<int>();

            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    // Grouping runs before the select, so rows added since the last call receive a
                    // GroupID and appear in this key list.
                    UpdateGroupId(connection);

                    // Distinct collapses the many rows of a group into one key. Dapper buffers by
                    // default, so all rows are read before the connection is disposed and the lazy
                    // sequence can still be enumerated afterwards. On failure the empty sequence
                    // is returned.
                    result = connection.Query<int>(query, parameters).Distinct();
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in GetKeys " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "GetKeys", errMsg, EVT_LOG_TYPE.ERROR);
                }


            }

            return result;
        }

        /// <summary>
        /// Returns one slot per key in the same order; a key with no rows leaves its slot null.
        /// Only ObjectDisposedException is caught here, and it returns null; other exceptions such
        /// as SqlException reach the caller.
        /// </summary>
        public PH_HISTORY_GROUP[] GetData(int[] keys)
        {
            const string query = @"
                SELECT * FROM PH_HISTORY
                WHERE GroupID IN @keys
                ORDER BY GroupID, OP_Code;
            ";
            List<PH_HISTORY> result;
            var ph_his_grp = default(PH_HISTORY_GROUP[]);
            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    result = connection.Query<PH_HISTORY>(query, new { keys }).AsList();
                }
                catch (ObjectDisposedException oex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(oex);
                    var errMsg = "MdbHistoryBrowser: Exception in GetData " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", "GetData", errMsg, EVT_LOG_TYPE.ERROR);
                    return ph_his_grp;
                }

                
            }

            // For example, with keys [7, 3] and rows with GroupIDs 3 (OP_Code 0), 3 (OP_Code 2)
            // and 7 (OP_Code 1), slot 1 is built from the two rows with GroupID 3 and slot 0 from
            // the single row with GroupID 7.
            ph_his_grp = new PH_HISTORY_GROUP[keys.Length];

            foreach (var ph_his in result)
            {
                var pos = 0;

                for (var i = 0; i < keys.Length; i++)
                {
                    if (ph_his.GroupID.HasValue && keys[i] == ph_his.GroupID.Value)
                    {
                        pos = i;
                        break;
                    }
                }

                // The first row found for a slot creates the group; later rows are added to it in
                // query order, which is by OP_Code within each GroupID.
                if (ph_his_grp[pos] == null) { ph_his_grp[pos] = new PH_HISTORY_GROUP(ph_his); }
                else { ph_his_grp[pos].Add(ph_his); }
            }

            return ph_his_grp;
        }

        #endregion

        /// <summary>
        /// For each row whose GroupID is still null, sets GroupID to the smallest ID among rows
        /// with the same PH_ID, UserName and HostName, an ID from 99 below up to its own, and a
        /// ModifyDate less than 5 seconds away. For example, IDs 50, 51 and 52 at 0 s, 2 s and 6 s
        /// give 50 to row 51 but 51 to row 52, because each row measures its own window. Rows with
        /// a NULL UserName or HostName match no row, not even themselves, so they keep a NULL
        /// GroupID and GetKeys excludes them.
        /// </summary>
        private void UpdateGroupId(System.Data.IDbConnection connection)
        {
            const string query = @"
                UPDATE PH_HISTORY
                SET GroupID =
                (
                    SELECT MIN(ph_hist_sub.ID)
                    FROM PH_HISTORY AS ph_hist_sub
                    WHERE ph_hist_sub.PH_ID = ph_hist.PH_ID
                        AND ph_hist_sub.ID <= ph_hist.ID
                        AND ph_hist_sub.ID > ph_hist.ID - 100
                        AND ph_hist_sub.UserName = ph_hist.UserName
                        AND ph_hist_sub.HostName = ph_hist.HostName
                        AND ABS(
	                        DATEDIFF(second, ph_hist_sub.ModifyDate, ph_hist.ModifyDate)
                        ) < 5
                )
                FROM PH_HISTORY AS ph_hist
                WHERE ph_hist.GroupID IS NULL;
            ";

            connection.Execute(query);
        }

        /// <summary>
        /// Reads the first result set as strings and then the single int of the second, matching
        /// the two-statement batches of the search helpers. CallerMemberName puts the calling
        /// method's name into the log message, and any failure returns (null, 0).
        /// </summary>
        private Tuple<string[], int> QueryMultiple(string sql, object param, [System.Runtime.CompilerServices.CallerMemberName] string member_name = "")
        {
            using (var connection = new SqlConnection(_connectionString))
            {
                try
                {
                    var grid_reader = connection.QueryMultiple(sql, param);

                    var values = grid_reader.Read<string>(true).ToArray();

                    var count = grid_reader.ReadFirst<int>();

                    return new Tuple<string[], int>(values, count);
                }
                catch (Exception ex)
                {
                    var exString = ExceptionToStringExpander.GetExpandedException(ex);
                    var errMsg = "MdbHistoryBrowser: Exception in " + member_name + " " + exString;
                    DebugLog.DoDbgLog("MdbHistoryBrowser", member_name, errMsg, EVT_LOG_TYPE.ERROR);
                    return new Tuple<string[], int>(null, 0);
                }


            }
        }
        #endregion

        #region Fields

        private const string CHECK_TABLES_BY_VERSION_PROP = "CheckTablesByVersion";
        private const string GET_ATTRIBUTES_PROP = "Get Attributes";

        /// <summary>
        /// Caps only the name lists returned by the search helpers; the counts beside them are not
        /// capped.
        /// </summary>
        private const int TAKE_LIMIT = 1000;
        /// <summary>
        /// The lowest components.veri that CheckTablesByVersion accepts as Ok.
        /// </summary>
        private const int REQUIRED_REVISION = 4;

        private readonly string _connectionString;

        /// <summary>
        /// Lazy caches for Attributes and Names. Null means the list is not loaded yet or the last
        /// load threw.
        /// </summary>
        private string[] _attributes;
        private string[] _names;

        #endregion
    }
}
