/*
 * Runs every query of the class through one SqlConnector made from the connection string, and
 * gives the queries their shared helpers: P turns alternating names and values into a parameter
 * list, and N and S turn DBNull into null. Row readers such as ReadUser and ReadSchedule pair with
 * a column-list constant, so a column that a reader reads must also be in its constant. This part
 * reads the settings, users and their rights, networks and schedules, and plan locks, and writes
 * the log. GetVatCoeff reads all settings anew on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MediaPlanner.DataAccess.MSSQLAccess;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// The planner's database: every read and write of its objects. It is a partial class: each
	/// area has its file (MediaPlanDBAccessor.Area.cs). Values go to the SQL as parameters.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		private readonly SqlConnector connector;

		public MediaPlanDBAccessor(string connectionString)
		{
			connector = new SqlConnector(connectionString);
		}

		/// <summary>
		/// Parameters from name and value pairs: P("@id", 1, "@name", "x").
		/// </summary>
		private static List<KeyValuePair<string, object>> P(params object[] nameValues)
		{
			List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
			// Names sit at even indexes with their values after them: P("@a", 1, "@b", 2) gives
			// the pairs @a=1 and @b=2.
			for (int i = 0; i < nameValues.Length; i += 2)
				parameters.Add(new KeyValuePair<string, object>((string)nameValues[i], nameValues[i + 1]));
			return parameters;
		}

		private static T? N<T>(object value) where T : struct
		{
			// A NULL column gives null, and any other value is unboxed as T, so the column's type
			// must be T exactly: an int column cannot be read as N<long>.
			return value is DBNull ? (T?)null : (T)value;
		}

		private static string S(object value)
		{
			return value is DBNull ? null : (string)value;
		}

		public DataTable Select(string sql, Dictionary<string, object> parameters)
		{
			return connector.Select(sql, parameters);
		}

		/// <summary>
		/// Sets the named columns of the table's rows that match the where clause; each value goes
		/// as the parameter of its column's name.
		/// </summary>
		public void ExecuteUpdateQuery(string table, string where, Dictionary<string, object> values)
		{
			List<string> assignments = new List<string>();
			// Each key is both the column and its parameter's name: {"name": "x"} gives "name =
			// @name". The table, the where clause and the keys go into the SQL as text; only the
			// values go as parameters.
			foreach (string column in values.Keys)
				assignments.Add(column + " = @" + column);
			connector.Execute("UPDATE " + table + " SET " + string.Join(", ", assignments) + " WHERE " + where, values);
		}

		#region Settings, users and the log

		/// <summary>
		/// The planner's common settings by name (mp_settings).
		/// </summary>
		public Dictionary<string, string> GetSettings()
		{
			Dictionary<string, string> settings = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> setting in connector.Query("SELECT name, value FROM mp_settings",
				r => new KeyValuePair<string, string>((string)r["name"], S(r["value"])), null))
				settings[setting.Key] = setting.Value;
			return settings;
		}

		public decimal GetVatCoeff()
		{
			string value;
			// With no VatCoeff setting the result is 0. The invariant culture makes "0.2" read as
			// 0.2 whatever the machine's locale, and a null or malformed value throws.
			return GetSettings().TryGetValue("VatCoeff", out value) ? decimal.Parse(value, CultureInfo.InvariantCulture) : 0m;
		}

		private const string UserColumns = "id, login, full_name, description, is_sales_manager, is_traffic_manager, is_chief_manager";

		private static User ReadUser(IDataRecord r)
		{
			return new User
			{
				Id = (int)r["id"],
				Login = (string)r["login"],
				FullName = (string)r["full_name"],
				Description = S(r["description"]),
				IsSalesManager = (bool)r["is_sales_manager"],
				IsTrafficManager = (bool)r["is_traffic_manager"],
				IsChiefManager = (bool)r["is_chief_manager"]
			};
		}

		public List<User> GetUsers()
		{
			return connector.Query("SELECT " + UserColumns + " FROM mp_users ORDER BY full_name", ReadUser, null);
		}

		public User GetUser(string login)
		{
			// Find(u => true) takes the first row's user, or null when no user has the login.
			return connector.Query("SELECT " + UserColumns + " FROM mp_users WHERE login = @login", ReadUser, P("@login", login)).Find(u => true);
		}

		/// <summary>
		/// The names of the rights the user holds.
		/// </summary>
		public List<string> GetUserRights(User user)
		{
			return connector.Query("SELECT name FROM mp_user_rights WHERE user_id = @user", r => (string)r["name"], P("@user", user.Id));
		}

		public void WriteLog(int userId, string action, string text)
		{
			connector.Execute("INSERT INTO mp_log (user_id, action, text) VALUES (@user, @action, @text)",
				P("@user", userId, "@action", action, "@text", text));
		}

		#endregion

		#region Networks and schedules

		public List<Network> GetNetworks()
		{
			return connector.Query("SELECT id, name FROM mp_networks ORDER BY name",
				r => new Network { Id = (int)r["id"], Name = (string)r["name"] }, null);
		}

		private static Schedule ReadSchedule(IDataRecord r)
		{
			// Each row gets its own Network holding only the Id and name from the join, so two
			// schedules of one network do not share a Network instance.
			return new Schedule((int)r["id"])
			{
				Name = (string)r["name"],
				UserName = S(r["user_name"]),
				Network = new Network { Id = (int)r["network_id"], Name = (string)r["network_name"] }
			};
		}

		private const string ScheduleSelect = "SELECT s.id, s.name, s.user_name, s.network_id, n.name AS network_name FROM mp_schedules s JOIN mp_networks n ON n.id = s.network_id";

		public List<Schedule> GetSchedules()
		{
			return connector.Query(ScheduleSelect + " ORDER BY n.name, s.name", ReadSchedule, null);
		}

		public List<Schedule> GetSchedulesByNetwork(Network network)
		{
			return connector.Query(ScheduleSelect + " WHERE s.network_id = @network ORDER BY s.name", ReadSchedule, P("@network", network.Id));
		}

		#endregion

		#region Locks

		/// <summary>
		/// The media plans held open by owners other than the one given.
		/// </summary>
		public List<LockedObject> GetLockedMediaPlans(string exceptOwner)
		{
			// The join gives one row per lock, so a plan with locks from several other owners
			// appears once for each of them, in plan-name order.
			return connector.Query("SELECT l.mediaplan_id, mp.name, l.owner FROM mp_locks l JOIN mp_mediaplans mp ON mp.id = l.mediaplan_id WHERE l.owner <> @owner ORDER BY mp.name",
				r => new LockedObject { Id = (int)r["mediaplan_id"], Name = (string)r["name"], Owner = (string)r["owner"] }, P("@owner", exceptOwner));
		}

		#endregion
	}
}
